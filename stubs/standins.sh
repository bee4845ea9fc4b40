# Starts and stops the stand-ins for the outside servers (sourced by the root scripts).
# STANDIN_DIR holds their data and logs; SQL_PORT, OEM_PORT and FTP_PORT pick their ports.
STANDIN_DIR=${STANDIN_DIR:-$(mktemp -d)}
SQL_PORT=${SQL_PORT:-1433}
OEM_PORT=${OEM_PORT:-8085}
FTP_PORT=${FTP_PORT:-2121}
STANDIN_PIDS=""

wait_for_line() { # file text
    for _ in $(seq 1 300); do grep -q "$2" "$1" 2>/dev/null && return 0; sleep 0.2; done
    echo "stand-in did not start: $1" >&2; cat "$1" >&2; return 1
}

# The printer: a CUPS queue printing to PDF files (cups-pdf), the default destination, so that
# print and preview have a printer to lay their pages out for.
start_printer() {
    pgrep -x cupsd > /dev/null || cupsd
    for _ in $(seq 1 50); do lpstat -r 2> /dev/null | grep -q "is running" && break; sleep 0.2; done
    lpstat -p PDF > /dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2> /dev/null
    lpadmin -p PDF -o PageSize=Letter
    lpadmin -d PDF
    # Printed text would land 100/72 too far right and down (see stubs/printer/gdipps_textfix.c).
    export LD_PRELOAD="$PWD/stubs/printer/libgdipps_textfix.so${LD_PRELOAD:+ $LD_PRELOAD}"
}

start_standins() {
    start_printer
    mkdir -p "$STANDIN_DIR/sql" "$STANDIN_DIR/oem" "$STANDIN_DIR/ftp" "$STANDIN_DIR/dms"
    if [ -f stubs/SqlServer/bin/Release/net10.0/SqlServerStandIn.dll ]; then
        dotnet stubs/SqlServer/bin/Release/net10.0/SqlServerStandIn.dll --port "$SQL_PORT" --data "$STANDIN_DIR/sql" > "$STANDIN_DIR/sql.log" 2>&1 &
        STANDIN_PIDS="$STANDIN_PIDS $!"
        wait_for_line "$STANDIN_DIR/sql.log" "listening on"
    fi
    dotnet stubs/OemService/bin/Release/net10.0/OemService.dll --port "$OEM_PORT" --data "$STANDIN_DIR/oem" > "$STANDIN_DIR/oem.log" 2>&1 &
    STANDIN_PIDS="$STANDIN_PIDS $!"
    wait_for_line "$STANDIN_DIR/oem.log" "listening on"
    /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$FTP_PORT" -w -d "$STANDIN_DIR/ftp" -u "<FTP_USERNAME>" -P "<FTP_PASSWORD>" > "$STANDIN_DIR/ftp.log" 2>&1 &
    STANDIN_PIDS="$STANDIN_PIDS $!"
    wait_for_line "$STANDIN_DIR/ftp.log" "starting FTP server"
}

stop_standins() {
    [ -n "$STANDIN_PIDS" ] && kill $STANDIN_PIDS 2>/dev/null
    wait 2>/dev/null
    STANDIN_PIDS=""
}
