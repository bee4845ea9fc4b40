namespace Safe.Veltario.Common.ASIUpdateService {
    // 
    // This code was auto-generated.
    // 
#pragma warning disable 1591

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetProductByValuesCompletedEventHandler(object sender, SetProductByValuesCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetProductCompletedEventHandler(object sender, SetProductCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetProductByCodeCompletedEventHandler(object sender, GetProductByCodeCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void DeleteProductByCodeCompletedEventHandler(object sender, DeleteProductByCodeCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetProductsByMfcCodeCompletedEventHandler(object sender, GetProductsByMfcCodeCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetProductsByTypeCompletedEventHandler(object sender, GetProductsByTypeCompletedEventArgs e);
}

#pragma warning restore 1591
