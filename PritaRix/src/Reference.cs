#pragma warning disable 1591

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void stornOrderTicketCompletedEventHandler(object sender, stornOrderTicketCompletedEventArgs e);

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void updateCustomerCompletedEventHandler(object sender, updateCustomerCompletedEventArgs e);

#pragma warning restore 1591
