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
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class SetProductByValuesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SetProductByValuesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class SetProductCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SetProductCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetProductByCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetProductByCodeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class DeleteProductByCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DeleteProductByCodeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetProductsByMfcCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetProductsByMfcCodeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetProductsByTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetProductsByTypeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }
}

#pragma warning restore 1591
