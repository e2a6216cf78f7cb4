namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    public delegate void CallPecTestFunctionCompletedEventHandler(object sender, CallPecTestFunctionCompletedEventArgs e);
}
