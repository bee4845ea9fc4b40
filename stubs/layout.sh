# Lays the install out the way a dealer's PC has it, under INSTALL_ROOT (the program's "drive",
# /c by default): the program in ASIP/VALRABEX/GWM, the DMS files where ppip.inf points.
# Sourced by the root start scripts after a Release build.
INSTALL_ROOT=${INSTALL_ROOT:-/c}
APP_DIR="$INSTALL_ROOT/ASIP/VALRABEX/GWM"

layout_install() {
    mkdir -p "$APP_DIR/XML"
    cp -r 002_TALRARA/bin/Release/net48/. "$APP_DIR/"
    cp -r 001_QUATALOR/bin/Release/net48/. "$APP_DIR/"
    cp stubs/LaborTimeGuide/bin/Release/net48/GMLTGGWM.exe "$APP_DIR/"
    if [ ! -d "$INSTALL_ROOT/ASIP/DATA" ]; then
        cp -r stubs/avb32/data/. "$INSTALL_ROOT/"
        # The DMS set-up names the install's own drive; sqlserver.ini names the SQL Server.
        sed -i "s|=C:|=$INSTALL_ROOT|" "$INSTALL_ROOT/ASIP/ppip.inf"
        printf '127.0.0.1,%s' "$SQL_PORT" > "$INSTALL_ROOT/ASIP/AD/sqlserver.ini"
    fi
    # The outside hosts the code names point at this machine's stand-ins.
    sed -i "s|</appSettings>|  <add key=\"OemProxyUrl\" value=\"http://127.0.0.1:$OEM_PORT/Services/GmProxy/AsiGmProxyService.svc\" />\n    <add key=\"FtpServer\" value=\"127.0.0.1:$FTP_PORT\" />\n  </appSettings>|" "$APP_DIR/GWM.exe.config"
}
