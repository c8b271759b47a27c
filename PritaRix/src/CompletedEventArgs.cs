/// <summary>
/// Result of an asynchronous call of EnterWebService: the service's answer (results[0] of the call).
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
public class ServiceCompletedEventArgs<T> : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;

    internal ServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState) {
        this.results = results;
    }

    /// <remarks/>
    public T Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((T)(this.results[0]));
        }
    }
}

/// <remarks/>
public class add2OrderCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal add2OrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class cancelOrderCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal cancelOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class confirmAboReservationCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal confirmAboReservationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class confirmAboReservationByTicketOrderNumberCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal confirmAboReservationByTicketOrderNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class confirmBookingCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal confirmBookingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class createCustomerCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal createCustomerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class findBookingByCustomerCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal findBookingByCustomerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class findBookingByGroupCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal findBookingByGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class findBookingByIdCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal findBookingByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class findBookingByNumberCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal findBookingByNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getCategoryListCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getCategoryListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getCategoryList4SectorCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getCategoryList4SectorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getCustomerByFieldCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal getCustomerByFieldCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getCustomerByFieldsCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getCustomerByFieldsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getCustomerOrdersCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getCustomerOrdersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getEmployeeBookingsCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getEmployeeBookingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getImagesHostCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal getImagesHostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getLastCashierOrderCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal getLastCashierOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getLastCustomerOrderCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal getLastCustomerOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getOrderCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal getOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getPDFTicketCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal getPDFTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getPDFTicketWithLayoutCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal getPDFTicketWithLayoutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getPriceListCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getPriceListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getPriceList4SectorCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getPriceList4SectorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getRootEventsCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getRootEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getSectorSeatsCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getSectorSeatsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getSectorSeatsFastCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal getSectorSeatsFastCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getSectorSeatsShortInfoCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal getSectorSeatsShortInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getSectorsCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getSectorsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getSubEventCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal getSubEventCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getSubEventsCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getSubEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getTribuneCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal getTribuneCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class getTribunesCompletedEventArgs : ServiceCompletedEventArgs<ServiceArrayResponse> {
    internal getTribunesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class invalidateCustomerCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal invalidateCustomerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class isExistCustomerByFieldCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal isExistCustomerByFieldCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class loginCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal loginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class loginByLoginCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal loginByLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class logoutCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal logoutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class realiseOrderCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal realiseOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class removeFromOrderCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal removeFromOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class setCustomerCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal setCustomerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class stornOrderCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal stornOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class stornOrderItemCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal stornOrderItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class stornOrderTicketCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal stornOrderTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}

/// <remarks/>
public class updateCustomerCompletedEventArgs : ServiceCompletedEventArgs<ServiceResponse> {
    internal updateCustomerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
}
