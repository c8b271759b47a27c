using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="EnterWebServiceSoap11Binding", Namespace="http://webservices.ticketing.example")]
public class EnterWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    private System.Threading.SendOrPostCallback getSectorSeatsFastOperationCompleted;

    private System.Threading.SendOrPostCallback getTribuneOperationCompleted;

    private System.Threading.SendOrPostCallback logoutOperationCompleted;

    private System.Threading.SendOrPostCallback removeFromOrderOperationCompleted;

    private System.Threading.SendOrPostCallback confirmAboReservationOperationCompleted;

    private System.Threading.SendOrPostCallback stornOrderOperationCompleted;

    private System.Threading.SendOrPostCallback confirmBookingOperationCompleted;

    private System.Threading.SendOrPostCallback getPDFTicketOperationCompleted;

    private System.Threading.SendOrPostCallback getSectorsOperationCompleted;

    private System.Threading.SendOrPostCallback getSubEventsOperationCompleted;

    private System.Threading.SendOrPostCallback add2OrderOperationCompleted;

    private System.Threading.SendOrPostCallback getPDFTicketWithLayoutOperationCompleted;

    private System.Threading.SendOrPostCallback getPriceListOperationCompleted;

    private System.Threading.SendOrPostCallback fakeFunctionOperationCompleted;

    private System.Threading.SendOrPostCallback getCategoryListOperationCompleted;

    private System.Threading.SendOrPostCallback getEmployeeBookingsOperationCompleted;

    private System.Threading.SendOrPostCallback getOrderOperationCompleted;

    private System.Threading.SendOrPostCallback getCustomerByFieldOperationCompleted;

    private System.Threading.SendOrPostCallback setCustomerOperationCompleted;

    private System.Threading.SendOrPostCallback findBookingByIdOperationCompleted;

    private System.Threading.SendOrPostCallback findBookingByNumberOperationCompleted;

    private System.Threading.SendOrPostCallback findBookingByCustomerOperationCompleted;

    private System.Threading.SendOrPostCallback getCustomerByFieldsOperationCompleted;

    private System.Threading.SendOrPostCallback loginOperationCompleted;

    private System.Threading.SendOrPostCallback confirmAboReservationByTicketOrderNumberOperationCompleted;

    private System.Threading.SendOrPostCallback getImagesHostOperationCompleted;

    private System.Threading.SendOrPostCallback getPriceList4SectorOperationCompleted;

    private System.Threading.SendOrPostCallback cancelOrderOperationCompleted;

    private System.Threading.SendOrPostCallback updateCustomerOperationCompleted;

    private System.Threading.SendOrPostCallback findBookingByGroupOperationCompleted;

    private System.Threading.SendOrPostCallback getLastCustomerOrderOperationCompleted;

    private System.Threading.SendOrPostCallback createCustomerOperationCompleted;

    private System.Threading.SendOrPostCallback loginByLoginOperationCompleted;

    private System.Threading.SendOrPostCallback getSectorSeatsOperationCompleted;

    private System.Threading.SendOrPostCallback getTribunesOperationCompleted;

    private System.Threading.SendOrPostCallback realiseOrderOperationCompleted;

    private System.Threading.SendOrPostCallback getCustomerOrdersOperationCompleted;

    private System.Threading.SendOrPostCallback isExistCustomerByFieldOperationCompleted;

    private System.Threading.SendOrPostCallback getCategoryList4SectorOperationCompleted;

    private System.Threading.SendOrPostCallback invalidateCustomerOperationCompleted;

    private System.Threading.SendOrPostCallback getSubEventOperationCompleted;

    private System.Threading.SendOrPostCallback getSectorSeatsShortInfoOperationCompleted;

    private System.Threading.SendOrPostCallback getRootEventsOperationCompleted;

    private System.Threading.SendOrPostCallback stornOrderTicketOperationCompleted;

    private System.Threading.SendOrPostCallback getLastCashierOrderOperationCompleted;

    private System.Threading.SendOrPostCallback stornOrderItemOperationCompleted;
    
    public event getSectorSeatsFastCompletedEventHandler getSectorSeatsFastCompleted;
    
    public event getTribuneCompletedEventHandler getTribuneCompleted;
    
    public event logoutCompletedEventHandler logoutCompleted;
    
    public event removeFromOrderCompletedEventHandler removeFromOrderCompleted;
    
    public event confirmAboReservationCompletedEventHandler confirmAboReservationCompleted;
    
    public event stornOrderCompletedEventHandler stornOrderCompleted;
    
    public event confirmBookingCompletedEventHandler confirmBookingCompleted;
    
    public event getPDFTicketCompletedEventHandler getPDFTicketCompleted;
    
    public event getSectorsCompletedEventHandler getSectorsCompleted;

    public event getSubEventsCompletedEventHandler getSubEventsCompleted;

    public event add2OrderCompletedEventHandler add2OrderCompleted;

    public event getPDFTicketWithLayoutCompletedEventHandler getPDFTicketWithLayoutCompleted;

    public event getPriceListCompletedEventHandler getPriceListCompleted;

    public event fakeFunctionCompletedEventHandler fakeFunctionCompleted;

    public event getCategoryListCompletedEventHandler getCategoryListCompleted;

    public event getEmployeeBookingsCompletedEventHandler getEmployeeBookingsCompleted;

    public event getOrderCompletedEventHandler getOrderCompleted;

    public event getCustomerByFieldCompletedEventHandler getCustomerByFieldCompleted;

    public event setCustomerCompletedEventHandler setCustomerCompleted;

    public event findBookingByIdCompletedEventHandler findBookingByIdCompleted;

    public event findBookingByNumberCompletedEventHandler findBookingByNumberCompleted;

    public event findBookingByCustomerCompletedEventHandler findBookingByCustomerCompleted;

    public event getCustomerByFieldsCompletedEventHandler getCustomerByFieldsCompleted;

    public event loginCompletedEventHandler loginCompleted;

    public event confirmAboReservationByTicketOrderNumberCompletedEventHandler confirmAboReservationByTicketOrderNumberCompleted;

    public event getImagesHostCompletedEventHandler getImagesHostCompleted;

    public event getPriceList4SectorCompletedEventHandler getPriceList4SectorCompleted;

    public event cancelOrderCompletedEventHandler cancelOrderCompleted;

    public event updateCustomerCompletedEventHandler updateCustomerCompleted;

    public event findBookingByGroupCompletedEventHandler findBookingByGroupCompleted;

    public event getLastCustomerOrderCompletedEventHandler getLastCustomerOrderCompleted;

    public event createCustomerCompletedEventHandler createCustomerCompleted;

    public event loginByLoginCompletedEventHandler loginByLoginCompleted;

    public event getSectorSeatsCompletedEventHandler getSectorSeatsCompleted;

    public event getTribunesCompletedEventHandler getTribunesCompleted;

    public event realiseOrderCompletedEventHandler realiseOrderCompleted;

    public event getCustomerOrdersCompletedEventHandler getCustomerOrdersCompleted;

    public event isExistCustomerByFieldCompletedEventHandler isExistCustomerByFieldCompleted;

    public event getCategoryList4SectorCompletedEventHandler getCategoryList4SectorCompleted;

    public event invalidateCustomerCompletedEventHandler invalidateCustomerCompleted;

    public event getSubEventCompletedEventHandler getSubEventCompleted;

    public event getSectorSeatsShortInfoCompletedEventHandler getSectorSeatsShortInfoCompleted;

    public event getRootEventsCompletedEventHandler getRootEventsCompleted;

    public event stornOrderTicketCompletedEventHandler stornOrderTicketCompleted;

    public event getLastCashierOrderCompletedEventHandler getLastCashierOrderCompleted;

    public event stornOrderItemCompletedEventHandler stornOrderItemCompleted;
    
    public EnterWebService() {
        this.Url = "http://test.ticketing.example:80/services/EnterWebService.EnterWebServiceHttpSoap11Endpoint/";
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getSectorSeatsFast", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse getSectorSeatsFast([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified, int sectorId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool sectorIdSpecified) {
        object[] results = this.Invoke("getSectorSeatsFast", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetSectorSeatsFast(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getSectorSeatsFast", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse EndgetSectorSeatsFast(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void getSectorSeatsFastAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified) {
        this.getSectorSeatsFastAsync(session, subEventId, subEventIdSpecified, sectorId, sectorIdSpecified, null);
    }
    
    public void getSectorSeatsFastAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, object userState) {
        if ((this.getSectorSeatsFastOperationCompleted == null)) {
            this.getSectorSeatsFastOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSectorSeatsFastOperationCompleted);
        }
        this.InvokeAsync("getSectorSeatsFast", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified}, this.getSectorSeatsFastOperationCompleted, userState);
    }
    
    private void OngetSectorSeatsFastOperationCompleted(object arg) {
        if ((this.getSectorSeatsFastCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSectorSeatsFastCompleted(this, new getSectorSeatsFastCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getTribune", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse getTribune([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified, int tribuneId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool tribuneIdSpecified) {
        object[] results = this.Invoke("getTribune", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    tribuneId,
                    tribuneIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetTribune(Session session, int subEventId, bool subEventIdSpecified, int tribuneId, bool tribuneIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getTribune", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    tribuneId,
                    tribuneIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse EndgetTribune(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void getTribuneAsync(Session session, int subEventId, bool subEventIdSpecified, int tribuneId, bool tribuneIdSpecified) {
        this.getTribuneAsync(session, subEventId, subEventIdSpecified, tribuneId, tribuneIdSpecified, null);
    }
    
    public void getTribuneAsync(Session session, int subEventId, bool subEventIdSpecified, int tribuneId, bool tribuneIdSpecified, object userState) {
        if ((this.getTribuneOperationCompleted == null)) {
            this.getTribuneOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTribuneOperationCompleted);
        }
        this.InvokeAsync("getTribune", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    tribuneId,
                    tribuneIdSpecified}, this.getTribuneOperationCompleted, userState);
    }
    
    private void OngetTribuneOperationCompleted(object arg) {
        if ((this.getTribuneCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getTribuneCompleted(this, new getTribuneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:logout", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse logout([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session) {
        object[] results = this.Invoke("logout", new object[] {
                    session});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult Beginlogout(Session session, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("logout", new object[] {
                    session}, callback, asyncState);
    }
    
    public ServiceResponse Endlogout(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }

    public void logoutAsync(Session session) {
        this.logoutAsync(session, null);
    }
    
    public void logoutAsync(Session session, object userState) {
        if ((this.logoutOperationCompleted == null)) {
            this.logoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlogoutOperationCompleted);
        }
        this.InvokeAsync("logout", new object[] {
                    session}, this.logoutOperationCompleted, userState);
    }
    
    private void OnlogoutOperationCompleted(object arg) {
        if ((this.logoutCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.logoutCompleted(this, new logoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:removeFromOrder", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse removeFromOrder([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified, int orderId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool orderIdSpecified, int orderItemId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool orderItemIdSpecified) {
        object[] results = this.Invoke("removeFromOrder", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    orderId,
                    orderIdSpecified,
                    orderItemId,
                    orderItemIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginremoveFromOrder(Session session, int subEventId, bool subEventIdSpecified, int orderId, bool orderIdSpecified, int orderItemId, bool orderItemIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("removeFromOrder", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    orderId,
                    orderIdSpecified,
                    orderItemId,
                    orderItemIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse EndremoveFromOrder(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void removeFromOrderAsync(Session session, int subEventId, bool subEventIdSpecified, int orderId, bool orderIdSpecified, int orderItemId, bool orderItemIdSpecified) {
        this.removeFromOrderAsync(session, subEventId, subEventIdSpecified, orderId, orderIdSpecified, orderItemId, orderItemIdSpecified, null);
    }
    
    public void removeFromOrderAsync(Session session, int subEventId, bool subEventIdSpecified, int orderId, bool orderIdSpecified, int orderItemId, bool orderItemIdSpecified, object userState) {
        if ((this.removeFromOrderOperationCompleted == null)) {
            this.removeFromOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnremoveFromOrderOperationCompleted);
        }
        this.InvokeAsync("removeFromOrder", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    orderId,
                    orderIdSpecified,
                    orderItemId,
                    orderItemIdSpecified}, this.removeFromOrderOperationCompleted, userState);
    }
    
    private void OnremoveFromOrderOperationCompleted(object arg) {
        if ((this.removeFromOrderCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.removeFromOrderCompleted(this, new removeFromOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:confirmAboReservation", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse confirmAboReservation([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int orderId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool orderIdSpecified) {
        object[] results = this.Invoke("confirmAboReservation", new object[] {
                    session,
                    orderId,
                    orderIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginconfirmAboReservation(Session session, int orderId, bool orderIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("confirmAboReservation", new object[] {
                    session,
                    orderId,
                    orderIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse EndconfirmAboReservation(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void confirmAboReservationAsync(Session session, int orderId, bool orderIdSpecified) {
        this.confirmAboReservationAsync(session, orderId, orderIdSpecified, null);
    }
    
    public void confirmAboReservationAsync(Session session, int orderId, bool orderIdSpecified, object userState) {
        if ((this.confirmAboReservationOperationCompleted == null)) {
            this.confirmAboReservationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconfirmAboReservationOperationCompleted);
        }
        this.InvokeAsync("confirmAboReservation", new object[] {
                    session,
                    orderId,
                    orderIdSpecified}, this.confirmAboReservationOperationCompleted, userState);
    }
    
    private void OnconfirmAboReservationOperationCompleted(object arg) {
        if ((this.confirmAboReservationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.confirmAboReservationCompleted(this, new confirmAboReservationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:stornOrder", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse stornOrder([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string orderNumber, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string reason) {
        object[] results = this.Invoke("stornOrder", new object[] {
                    session,
                    orderNumber,
                    reason});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginstornOrder(Session session, string orderNumber, string reason, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("stornOrder", new object[] {
                    session,
                    orderNumber,
                    reason}, callback, asyncState);
    }
    
    public ServiceResponse EndstornOrder(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void stornOrderAsync(Session session, string orderNumber, string reason) {
        this.stornOrderAsync(session, orderNumber, reason, null);
    }
    
    public void stornOrderAsync(Session session, string orderNumber, string reason, object userState) {
        if ((this.stornOrderOperationCompleted == null)) {
            this.stornOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnstornOrderOperationCompleted);
        }
        this.InvokeAsync("stornOrder", new object[] {
                    session,
                    orderNumber,
                    reason}, this.stornOrderOperationCompleted, userState);
    }
    
    private void OnstornOrderOperationCompleted(object arg) {
        if ((this.stornOrderCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.stornOrderCompleted(this, new stornOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:confirmBooking", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse confirmBooking([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int bookingId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool bookingIdSpecified) {
        object[] results = this.Invoke("confirmBooking", new object[] {
                    session,
                    bookingId,
                    bookingIdSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginconfirmBooking(Session session, int bookingId, bool bookingIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("confirmBooking", new object[] {
                    session,
                    bookingId,
                    bookingIdSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndconfirmBooking(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void confirmBookingAsync(Session session, int bookingId, bool bookingIdSpecified) {
        this.confirmBookingAsync(session, bookingId, bookingIdSpecified, null);
    }
    
    public void confirmBookingAsync(Session session, int bookingId, bool bookingIdSpecified, object userState) {
        if ((this.confirmBookingOperationCompleted == null)) {
            this.confirmBookingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconfirmBookingOperationCompleted);
        }
        this.InvokeAsync("confirmBooking", new object[] {
                    session,
                    bookingId,
                    bookingIdSpecified}, this.confirmBookingOperationCompleted, userState);
    }
    
    private void OnconfirmBookingOperationCompleted(object arg) {
        if ((this.confirmBookingCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.confirmBookingCompleted(this, new confirmBookingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getPDFTicket", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse getPDFTicket([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int orderItemId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool orderItemIdSpecified) {
        object[] results = this.Invoke("getPDFTicket", new object[] {
                    session,
                    orderItemId,
                    orderItemIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetPDFTicket(Session session, int orderItemId, bool orderItemIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getPDFTicket", new object[] {
                    session,
                    orderItemId,
                    orderItemIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse EndgetPDFTicket(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void getPDFTicketAsync(Session session, int orderItemId, bool orderItemIdSpecified) {
        this.getPDFTicketAsync(session, orderItemId, orderItemIdSpecified, null);
    }
    
    public void getPDFTicketAsync(Session session, int orderItemId, bool orderItemIdSpecified, object userState) {
        if ((this.getPDFTicketOperationCompleted == null)) {
            this.getPDFTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPDFTicketOperationCompleted);
        }
        this.InvokeAsync("getPDFTicket", new object[] {
                    session,
                    orderItemId,
                    orderItemIdSpecified}, this.getPDFTicketOperationCompleted, userState);
    }
    
    private void OngetPDFTicketOperationCompleted(object arg) {
        if ((this.getPDFTicketCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getPDFTicketCompleted(this, new getPDFTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getSectors", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getSectors([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified, int tribuneId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool tribuneIdSpecified) {
        object[] results = this.Invoke("getSectors", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    tribuneId,
                    tribuneIdSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetSectors(Session session, int subEventId, bool subEventIdSpecified, int tribuneId, bool tribuneIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getSectors", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    tribuneId,
                    tribuneIdSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetSectors(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getSectorsAsync(Session session, int subEventId, bool subEventIdSpecified, int tribuneId, bool tribuneIdSpecified) {
        this.getSectorsAsync(session, subEventId, subEventIdSpecified, tribuneId, tribuneIdSpecified, null);
    }
    
    public void getSectorsAsync(Session session, int subEventId, bool subEventIdSpecified, int tribuneId, bool tribuneIdSpecified, object userState) {
        if ((this.getSectorsOperationCompleted == null)) {
            this.getSectorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSectorsOperationCompleted);
        }
        this.InvokeAsync("getSectors", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    tribuneId,
                    tribuneIdSpecified}, this.getSectorsOperationCompleted, userState);
    }
    
    private void OngetSectorsOperationCompleted(object arg) {
        if ((this.getSectorsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSectorsCompleted(this, new getSectorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getSubEvents", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getSubEvents([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int rootEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool rootEventIdSpecified) {
        object[] results = this.Invoke("getSubEvents", new object[] {
                    session,
                    rootEventId,
                    rootEventIdSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetSubEvents(Session session, int rootEventId, bool rootEventIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getSubEvents", new object[] {
                    session,
                    rootEventId,
                    rootEventIdSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetSubEvents(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getSubEventsAsync(Session session, int rootEventId, bool rootEventIdSpecified) {
        this.getSubEventsAsync(session, rootEventId, rootEventIdSpecified, null);
    }
    
    public void getSubEventsAsync(Session session, int rootEventId, bool rootEventIdSpecified, object userState) {
        if ((this.getSubEventsOperationCompleted == null)) {
            this.getSubEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSubEventsOperationCompleted);
        }
        this.InvokeAsync("getSubEvents", new object[] {
                    session,
                    rootEventId,
                    rootEventIdSpecified}, this.getSubEventsOperationCompleted, userState);
    }
    
    private void OngetSubEventsOperationCompleted(object arg) {
        if ((this.getSubEventsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSubEventsCompleted(this, new getSubEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:add2Order", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse add2Order([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified, int sectorId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool sectorIdSpecified, int seatId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool seatIdSpecified, int priceId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool priceIdSpecified) {
        object[] results = this.Invoke("add2Order", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified,
                    seatId,
                    seatIdSpecified,
                    priceId,
                    priceIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult Beginadd2Order(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, int seatId, bool seatIdSpecified, int priceId, bool priceIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("add2Order", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified,
                    seatId,
                    seatIdSpecified,
                    priceId,
                    priceIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse Endadd2Order(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void add2OrderAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, int seatId, bool seatIdSpecified, int priceId, bool priceIdSpecified) {
        this.add2OrderAsync(session, subEventId, subEventIdSpecified, sectorId, sectorIdSpecified, seatId, seatIdSpecified, priceId, priceIdSpecified, null);
    }
    
    public void add2OrderAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, int seatId, bool seatIdSpecified, int priceId, bool priceIdSpecified, object userState) {
        if ((this.add2OrderOperationCompleted == null)) {
            this.add2OrderOperationCompleted = new System.Threading.SendOrPostCallback(this.Onadd2OrderOperationCompleted);
        }
        this.InvokeAsync("add2Order", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified,
                    seatId,
                    seatIdSpecified,
                    priceId,
                    priceIdSpecified}, this.add2OrderOperationCompleted, userState);
    }
    
    private void Onadd2OrderOperationCompleted(object arg) {
        if ((this.add2OrderCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.add2OrderCompleted(this, new add2OrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getPDFTicketWithLayout", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse getPDFTicketWithLayout([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int orderItemId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool orderItemIdSpecified, int layoutId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool layoutIdSpecified) {
        object[] results = this.Invoke("getPDFTicketWithLayout", new object[] {
                    session,
                    orderItemId,
                    orderItemIdSpecified,
                    layoutId,
                    layoutIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetPDFTicketWithLayout(Session session, int orderItemId, bool orderItemIdSpecified, int layoutId, bool layoutIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getPDFTicketWithLayout", new object[] {
                    session,
                    orderItemId,
                    orderItemIdSpecified,
                    layoutId,
                    layoutIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse EndgetPDFTicketWithLayout(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void getPDFTicketWithLayoutAsync(Session session, int orderItemId, bool orderItemIdSpecified, int layoutId, bool layoutIdSpecified) {
        this.getPDFTicketWithLayoutAsync(session, orderItemId, orderItemIdSpecified, layoutId, layoutIdSpecified, null);
    }
    
    public void getPDFTicketWithLayoutAsync(Session session, int orderItemId, bool orderItemIdSpecified, int layoutId, bool layoutIdSpecified, object userState) {
        if ((this.getPDFTicketWithLayoutOperationCompleted == null)) {
            this.getPDFTicketWithLayoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPDFTicketWithLayoutOperationCompleted);
        }
        this.InvokeAsync("getPDFTicketWithLayout", new object[] {
                    session,
                    orderItemId,
                    orderItemIdSpecified,
                    layoutId,
                    layoutIdSpecified}, this.getPDFTicketWithLayoutOperationCompleted, userState);
    }
    
    private void OngetPDFTicketWithLayoutOperationCompleted(object arg) {
        if ((this.getPDFTicketWithLayoutCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getPDFTicketWithLayoutCompleted(this, new getPDFTicketWithLayoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getPriceList", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getPriceList([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified) {
        object[] results = this.Invoke("getPriceList", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetPriceList(Session session, int subEventId, bool subEventIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getPriceList", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetPriceList(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getPriceListAsync(Session session, int subEventId, bool subEventIdSpecified) {
        this.getPriceListAsync(session, subEventId, subEventIdSpecified, null);
    }
    
    public void getPriceListAsync(Session session, int subEventId, bool subEventIdSpecified, object userState) {
        if ((this.getPriceListOperationCompleted == null)) {
            this.getPriceListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPriceListOperationCompleted);
        }
        this.InvokeAsync("getPriceList", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified}, this.getPriceListOperationCompleted, userState);
    }
    
    private void OngetPriceListOperationCompleted(object arg) {
        if ((this.getPriceListCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getPriceListCompleted(this, new getPriceListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:fakeFunction", RequestNamespace="http://webservices.ticketing.example", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void fakeFunction([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] StringResult stringResult, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Category category, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Customer customer, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Host host, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Order order, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] OrderItem orderitem, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Price price, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] RootEvent rootEvent, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Seat seat, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Sector sector, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] SubEvent subevent, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Tribune tribune, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Book book, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Ticket ticket) {
        this.Invoke("fakeFunction", new object[] {
                    stringResult,
                    category,
                    customer,
                    host,
                    order,
                    orderitem,
                    price,
                    rootEvent,
                    seat,
                    sector,
                    subevent,
                    tribune,
                    book,
                    ticket});
    }
    
    public System.IAsyncResult BeginfakeFunction(StringResult stringResult, Category category, Customer customer, Host host, Order order, OrderItem orderitem, Price price, RootEvent rootEvent, Seat seat, Sector sector, SubEvent subevent, Tribune tribune, Book book, Ticket ticket, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("fakeFunction", new object[] {
                    stringResult,
                    category,
                    customer,
                    host,
                    order,
                    orderitem,
                    price,
                    rootEvent,
                    seat,
                    sector,
                    subevent,
                    tribune,
                    book,
                    ticket}, callback, asyncState);
    }
    
    public void EndfakeFunction(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void fakeFunctionAsync(StringResult stringResult, Category category, Customer customer, Host host, Order order, OrderItem orderitem, Price price, RootEvent rootEvent, Seat seat, Sector sector, SubEvent subevent, Tribune tribune, Book book, Ticket ticket) {
        this.fakeFunctionAsync(stringResult, category, customer, host, order, orderitem, price, rootEvent, seat, sector, subevent, tribune, book, ticket, null);
    }
    
    public void fakeFunctionAsync(StringResult stringResult, Category category, Customer customer, Host host, Order order, OrderItem orderitem, Price price, RootEvent rootEvent, Seat seat, Sector sector, SubEvent subevent, Tribune tribune, Book book, Ticket ticket, object userState) {
        if ((this.fakeFunctionOperationCompleted == null)) {
            this.fakeFunctionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfakeFunctionOperationCompleted);
        }
        this.InvokeAsync("fakeFunction", new object[] {
                    stringResult,
                    category,
                    customer,
                    host,
                    order,
                    orderitem,
                    price,
                    rootEvent,
                    seat,
                    sector,
                    subevent,
                    tribune,
                    book,
                    ticket}, this.fakeFunctionOperationCompleted, userState);
    }
    
    private void OnfakeFunctionOperationCompleted(object arg) {
        if ((this.fakeFunctionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.fakeFunctionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getCategoryList", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getCategoryList([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified) {
        object[] results = this.Invoke("getCategoryList", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetCategoryList(Session session, int subEventId, bool subEventIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getCategoryList", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetCategoryList(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getCategoryListAsync(Session session, int subEventId, bool subEventIdSpecified) {
        this.getCategoryListAsync(session, subEventId, subEventIdSpecified, null);
    }
    
    public void getCategoryListAsync(Session session, int subEventId, bool subEventIdSpecified, object userState) {
        if ((this.getCategoryListOperationCompleted == null)) {
            this.getCategoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCategoryListOperationCompleted);
        }
        this.InvokeAsync("getCategoryList", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified}, this.getCategoryListOperationCompleted, userState);
    }
    
    private void OngetCategoryListOperationCompleted(object arg) {
        if ((this.getCategoryListCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getCategoryListCompleted(this, new getCategoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getEmployeeBookings", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getEmployeeBookings([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session) {
        object[] results = this.Invoke("getEmployeeBookings", new object[] {
                    session});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetEmployeeBookings(Session session, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getEmployeeBookings", new object[] {
                    session}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetEmployeeBookings(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getEmployeeBookingsAsync(Session session) {
        this.getEmployeeBookingsAsync(session, null);
    }
    
    public void getEmployeeBookingsAsync(Session session, object userState) {
        if ((this.getEmployeeBookingsOperationCompleted == null)) {
            this.getEmployeeBookingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetEmployeeBookingsOperationCompleted);
        }
        this.InvokeAsync("getEmployeeBookings", new object[] {
                    session}, this.getEmployeeBookingsOperationCompleted, userState);
    }
    
    private void OngetEmployeeBookingsOperationCompleted(object arg) {
        if ((this.getEmployeeBookingsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getEmployeeBookingsCompleted(this, new getEmployeeBookingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getOrder", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse getOrder([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int orderId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool orderIdSpecified) {
        object[] results = this.Invoke("getOrder", new object[] {
                    session,
                    orderId,
                    orderIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetOrder(Session session, int orderId, bool orderIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getOrder", new object[] {
                    session,
                    orderId,
                    orderIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse EndgetOrder(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void getOrderAsync(Session session, int orderId, bool orderIdSpecified) {
        this.getOrderAsync(session, orderId, orderIdSpecified, null);
    }
    
    public void getOrderAsync(Session session, int orderId, bool orderIdSpecified, object userState) {
        if ((this.getOrderOperationCompleted == null)) {
            this.getOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOrderOperationCompleted);
        }
        this.InvokeAsync("getOrder", new object[] {
                    session,
                    orderId,
                    orderIdSpecified}, this.getOrderOperationCompleted, userState);
    }
    
    private void OngetOrderOperationCompleted(object arg) {
        if ((this.getOrderCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getOrderCompleted(this, new getOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getCustomerByField", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse getCustomerByField([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int fieldType, [System.Xml.Serialization.XmlIgnoreAttribute()] bool fieldTypeSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string fieldValue) {
        object[] results = this.Invoke("getCustomerByField", new object[] {
                    session,
                    fieldType,
                    fieldTypeSpecified,
                    fieldValue});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetCustomerByField(Session session, int fieldType, bool fieldTypeSpecified, string fieldValue, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getCustomerByField", new object[] {
                    session,
                    fieldType,
                    fieldTypeSpecified,
                    fieldValue}, callback, asyncState);
    }
    
    public ServiceResponse EndgetCustomerByField(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void getCustomerByFieldAsync(Session session, int fieldType, bool fieldTypeSpecified, string fieldValue) {
        this.getCustomerByFieldAsync(session, fieldType, fieldTypeSpecified, fieldValue, null);
    }
    
    public void getCustomerByFieldAsync(Session session, int fieldType, bool fieldTypeSpecified, string fieldValue, object userState) {
        if ((this.getCustomerByFieldOperationCompleted == null)) {
            this.getCustomerByFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomerByFieldOperationCompleted);
        }
        this.InvokeAsync("getCustomerByField", new object[] {
                    session,
                    fieldType,
                    fieldTypeSpecified,
                    fieldValue}, this.getCustomerByFieldOperationCompleted, userState);
    }
    
    private void OngetCustomerByFieldOperationCompleted(object arg) {
        if ((this.getCustomerByFieldCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getCustomerByFieldCompleted(this, new getCustomerByFieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:setCustomer", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse setCustomer([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Customer customer) {
        object[] results = this.Invoke("setCustomer", new object[] {
                    session,
                    customer});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginsetCustomer(Session session, Customer customer, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("setCustomer", new object[] {
                    session,
                    customer}, callback, asyncState);
    }
    
    public ServiceResponse EndsetCustomer(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }

    public void setCustomerAsync(Session session, Customer customer) {
        this.setCustomerAsync(session, customer, null);
    }
    
    public void setCustomerAsync(Session session, Customer customer, object userState) {
        if ((this.setCustomerOperationCompleted == null)) {
            this.setCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetCustomerOperationCompleted);
        }
        this.InvokeAsync("setCustomer", new object[] {
                    session,
                    customer}, this.setCustomerOperationCompleted, userState);
    }
    
    private void OnsetCustomerOperationCompleted(object arg) {
        if ((this.setCustomerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.setCustomerCompleted(this, new setCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:findBookingById", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse findBookingById([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string idNumber, bool exact, [System.Xml.Serialization.XmlIgnoreAttribute()] bool exactSpecified) {
        object[] results = this.Invoke("findBookingById", new object[] {
                    session,
                    idNumber,
                    exact,
                    exactSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginfindBookingById(Session session, string idNumber, bool exact, bool exactSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("findBookingById", new object[] {
                    session,
                    idNumber,
                    exact,
                    exactSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndfindBookingById(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void findBookingByIdAsync(Session session, string idNumber, bool exact, bool exactSpecified) {
        this.findBookingByIdAsync(session, idNumber, exact, exactSpecified, null);
    }
    
    public void findBookingByIdAsync(Session session, string idNumber, bool exact, bool exactSpecified, object userState) {
        if ((this.findBookingByIdOperationCompleted == null)) {
            this.findBookingByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfindBookingByIdOperationCompleted);
        }
        this.InvokeAsync("findBookingById", new object[] {
                    session,
                    idNumber,
                    exact,
                    exactSpecified}, this.findBookingByIdOperationCompleted, userState);
    }
    
    private void OnfindBookingByIdOperationCompleted(object arg) {
        if ((this.findBookingByIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.findBookingByIdCompleted(this, new findBookingByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:findBookingByNumber", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse findBookingByNumber([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string bookingNumber) {
        object[] results = this.Invoke("findBookingByNumber", new object[] {
                    session,
                    bookingNumber});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginfindBookingByNumber(Session session, string bookingNumber, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("findBookingByNumber", new object[] {
                    session,
                    bookingNumber}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndfindBookingByNumber(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void findBookingByNumberAsync(Session session, string bookingNumber) {
        this.findBookingByNumberAsync(session, bookingNumber, null);
    }
    
    public void findBookingByNumberAsync(Session session, string bookingNumber, object userState) {
        if ((this.findBookingByNumberOperationCompleted == null)) {
            this.findBookingByNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfindBookingByNumberOperationCompleted);
        }
        this.InvokeAsync("findBookingByNumber", new object[] {
                    session,
                    bookingNumber}, this.findBookingByNumberOperationCompleted, userState);
    }
    
    private void OnfindBookingByNumberOperationCompleted(object arg) {
        if ((this.findBookingByNumberCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.findBookingByNumberCompleted(this, new findBookingByNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:findBookingByCustomer", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse findBookingByCustomer([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string searchString, bool pesel, [System.Xml.Serialization.XmlIgnoreAttribute()] bool peselSpecified, bool document, [System.Xml.Serialization.XmlIgnoreAttribute()] bool documentSpecified, bool card, [System.Xml.Serialization.XmlIgnoreAttribute()] bool cardSpecified) {
        object[] results = this.Invoke("findBookingByCustomer", new object[] {
                    session,
                    searchString,
                    pesel,
                    peselSpecified,
                    document,
                    documentSpecified,
                    card,
                    cardSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginfindBookingByCustomer(Session session, string searchString, bool pesel, bool peselSpecified, bool document, bool documentSpecified, bool card, bool cardSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("findBookingByCustomer", new object[] {
                    session,
                    searchString,
                    pesel,
                    peselSpecified,
                    document,
                    documentSpecified,
                    card,
                    cardSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndfindBookingByCustomer(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void findBookingByCustomerAsync(Session session, string searchString, bool pesel, bool peselSpecified, bool document, bool documentSpecified, bool card, bool cardSpecified) {
        this.findBookingByCustomerAsync(session, searchString, pesel, peselSpecified, document, documentSpecified, card, cardSpecified, null);
    }
    
    public void findBookingByCustomerAsync(Session session, string searchString, bool pesel, bool peselSpecified, bool document, bool documentSpecified, bool card, bool cardSpecified, object userState) {
        if ((this.findBookingByCustomerOperationCompleted == null)) {
            this.findBookingByCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfindBookingByCustomerOperationCompleted);
        }
        this.InvokeAsync("findBookingByCustomer", new object[] {
                    session,
                    searchString,
                    pesel,
                    peselSpecified,
                    document,
                    documentSpecified,
                    card,
                    cardSpecified}, this.findBookingByCustomerOperationCompleted, userState);
    }
    
    private void OnfindBookingByCustomerOperationCompleted(object arg) {
        if ((this.findBookingByCustomerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.findBookingByCustomerCompleted(this, new findBookingByCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getCustomerByFields", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getCustomerByFields([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string searchString, bool pesel, [System.Xml.Serialization.XmlIgnoreAttribute()] bool peselSpecified, bool document, [System.Xml.Serialization.XmlIgnoreAttribute()] bool documentSpecified, bool card, [System.Xml.Serialization.XmlIgnoreAttribute()] bool cardSpecified, bool mrz, [System.Xml.Serialization.XmlIgnoreAttribute()] bool mrzSpecified, bool name, [System.Xml.Serialization.XmlIgnoreAttribute()] bool nameSpecified) {
        object[] results = this.Invoke("getCustomerByFields", new object[] {
                    session,
                    searchString,
                    pesel,
                    peselSpecified,
                    document,
                    documentSpecified,
                    card,
                    cardSpecified,
                    mrz,
                    mrzSpecified,
                    name,
                    nameSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetCustomerByFields(Session session, string searchString, bool pesel, bool peselSpecified, bool document, bool documentSpecified, bool card, bool cardSpecified, bool mrz, bool mrzSpecified, bool name, bool nameSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getCustomerByFields", new object[] {
                    session,
                    searchString,
                    pesel,
                    peselSpecified,
                    document,
                    documentSpecified,
                    card,
                    cardSpecified,
                    mrz,
                    mrzSpecified,
                    name,
                    nameSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetCustomerByFields(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getCustomerByFieldsAsync(Session session, string searchString, bool pesel, bool peselSpecified, bool document, bool documentSpecified, bool card, bool cardSpecified, bool mrz, bool mrzSpecified, bool name, bool nameSpecified) {
        this.getCustomerByFieldsAsync(session, searchString, pesel, peselSpecified, document, documentSpecified, card, cardSpecified, mrz, mrzSpecified, name, nameSpecified, null);
    }
    
    public void getCustomerByFieldsAsync(Session session, string searchString, bool pesel, bool peselSpecified, bool document, bool documentSpecified, bool card, bool cardSpecified, bool mrz, bool mrzSpecified, bool name, bool nameSpecified, object userState) {
        if ((this.getCustomerByFieldsOperationCompleted == null)) {
            this.getCustomerByFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomerByFieldsOperationCompleted);
        }
        this.InvokeAsync("getCustomerByFields", new object[] {
                    session,
                    searchString,
                    pesel,
                    peselSpecified,
                    document,
                    documentSpecified,
                    card,
                    cardSpecified,
                    mrz,
                    mrzSpecified,
                    name,
                    nameSpecified}, this.getCustomerByFieldsOperationCompleted, userState);
    }
    
    private void OngetCustomerByFieldsOperationCompleted(object arg) {
        if ((this.getCustomerByFieldsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getCustomerByFieldsCompleted(this, new getCustomerByFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:login", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse login([System.Xml.Serialization.XmlElementAttribute("login", IsNullable=true)] string login1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, int companyId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool companyIdSpecified, int cashierId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool cashierIdSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cashierPassword) {
        object[] results = this.Invoke("login", new object[] {
                    login1,
                    password,
                    companyId,
                    companyIdSpecified,
                    cashierId,
                    cashierIdSpecified,
                    cashierPassword});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult Beginlogin(string login1, string password, int companyId, bool companyIdSpecified, int cashierId, bool cashierIdSpecified, string cashierPassword, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("login", new object[] {
                    login1,
                    password,
                    companyId,
                    companyIdSpecified,
                    cashierId,
                    cashierIdSpecified,
                    cashierPassword}, callback, asyncState);
    }
    
    public ServiceResponse Endlogin(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void loginAsync(string login1, string password, int companyId, bool companyIdSpecified, int cashierId, bool cashierIdSpecified, string cashierPassword) {
        this.loginAsync(login1, password, companyId, companyIdSpecified, cashierId, cashierIdSpecified, cashierPassword, null);
    }
    
    public void loginAsync(string login1, string password, int companyId, bool companyIdSpecified, int cashierId, bool cashierIdSpecified, string cashierPassword, object userState) {
        if ((this.loginOperationCompleted == null)) {
            this.loginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnloginOperationCompleted);
        }
        this.InvokeAsync("login", new object[] {
                    login1,
                    password,
                    companyId,
                    companyIdSpecified,
                    cashierId,
                    cashierIdSpecified,
                    cashierPassword}, this.loginOperationCompleted, userState);
    }
    
    private void OnloginOperationCompleted(object arg) {
        if ((this.loginCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.loginCompleted(this, new loginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:confirmAboReservationByTicketOrderNumber", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse confirmAboReservationByTicketOrderNumber([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string orderNumber, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string ticketNumber) {
        object[] results = this.Invoke("confirmAboReservationByTicketOrderNumber", new object[] {
                    session,
                    orderNumber,
                    ticketNumber});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginconfirmAboReservationByTicketOrderNumber(Session session, string orderNumber, string ticketNumber, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("confirmAboReservationByTicketOrderNumber", new object[] {
                    session,
                    orderNumber,
                    ticketNumber}, callback, asyncState);
    }
    
    public ServiceResponse EndconfirmAboReservationByTicketOrderNumber(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void confirmAboReservationByTicketOrderNumberAsync(Session session, string orderNumber, string ticketNumber) {
        this.confirmAboReservationByTicketOrderNumberAsync(session, orderNumber, ticketNumber, null);
    }
    
    public void confirmAboReservationByTicketOrderNumberAsync(Session session, string orderNumber, string ticketNumber, object userState) {
        if ((this.confirmAboReservationByTicketOrderNumberOperationCompleted == null)) {
            this.confirmAboReservationByTicketOrderNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconfirmAboReservationByTicketOrderNumberOperationCompleted);
        }
        this.InvokeAsync("confirmAboReservationByTicketOrderNumber", new object[] {
                    session,
                    orderNumber,
                    ticketNumber}, this.confirmAboReservationByTicketOrderNumberOperationCompleted, userState);
    }
    
    private void OnconfirmAboReservationByTicketOrderNumberOperationCompleted(object arg) {
        if ((this.confirmAboReservationByTicketOrderNumberCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.confirmAboReservationByTicketOrderNumberCompleted(this, new confirmAboReservationByTicketOrderNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getImagesHost", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse getImagesHost([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session) {
        object[] results = this.Invoke("getImagesHost", new object[] {
                    session});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetImagesHost(Session session, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getImagesHost", new object[] {
                    session}, callback, asyncState);
    }
    
    public ServiceResponse EndgetImagesHost(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void getImagesHostAsync(Session session) {
        this.getImagesHostAsync(session, null);
    }
    
    public void getImagesHostAsync(Session session, object userState) {
        if ((this.getImagesHostOperationCompleted == null)) {
            this.getImagesHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetImagesHostOperationCompleted);
        }
        this.InvokeAsync("getImagesHost", new object[] {
                    session}, this.getImagesHostOperationCompleted, userState);
    }
    
    private void OngetImagesHostOperationCompleted(object arg) {
        if ((this.getImagesHostCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getImagesHostCompleted(this, new getImagesHostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getPriceList4Sector", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getPriceList4Sector([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified, int sectorId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool sectorIdSpecified) {
        object[] results = this.Invoke("getPriceList4Sector", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetPriceList4Sector(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getPriceList4Sector", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetPriceList4Sector(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getPriceList4SectorAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified) {
        this.getPriceList4SectorAsync(session, subEventId, subEventIdSpecified, sectorId, sectorIdSpecified, null);
    }
    
    public void getPriceList4SectorAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, object userState) {
        if ((this.getPriceList4SectorOperationCompleted == null)) {
            this.getPriceList4SectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPriceList4SectorOperationCompleted);
        }
        this.InvokeAsync("getPriceList4Sector", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified}, this.getPriceList4SectorOperationCompleted, userState);
    }
    
    private void OngetPriceList4SectorOperationCompleted(object arg) {
        if ((this.getPriceList4SectorCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getPriceList4SectorCompleted(this, new getPriceList4SectorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:cancelOrder", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse cancelOrder([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int orderId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool orderIdSpecified) {
        object[] results = this.Invoke("cancelOrder", new object[] {
                    session,
                    orderId,
                    orderIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegincancelOrder(Session session, int orderId, bool orderIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("cancelOrder", new object[] {
                    session,
                    orderId,
                    orderIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse EndcancelOrder(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void cancelOrderAsync(Session session, int orderId, bool orderIdSpecified) {
        this.cancelOrderAsync(session, orderId, orderIdSpecified, null);
    }
    
    public void cancelOrderAsync(Session session, int orderId, bool orderIdSpecified, object userState) {
        if ((this.cancelOrderOperationCompleted == null)) {
            this.cancelOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OncancelOrderOperationCompleted);
        }
        this.InvokeAsync("cancelOrder", new object[] {
                    session,
                    orderId,
                    orderIdSpecified}, this.cancelOrderOperationCompleted, userState);
    }
    
    private void OncancelOrderOperationCompleted(object arg) {
        if ((this.cancelOrderCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.cancelOrderCompleted(this, new cancelOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:updateCustomer", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse updateCustomer([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Customer customer) {
        object[] results = this.Invoke("updateCustomer", new object[] {
                    session,
                    customer});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginupdateCustomer(Session session, Customer customer, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("updateCustomer", new object[] {
                    session,
                    customer}, callback, asyncState);
    }
    
    public ServiceResponse EndupdateCustomer(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }

    public void updateCustomerAsync(Session session, Customer customer) {
        this.updateCustomerAsync(session, customer, null);
    }
    
    public void updateCustomerAsync(Session session, Customer customer, object userState) {
        if ((this.updateCustomerOperationCompleted == null)) {
            this.updateCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateCustomerOperationCompleted);
        }
        this.InvokeAsync("updateCustomer", new object[] {
                    session,
                    customer}, this.updateCustomerOperationCompleted, userState);
    }
    
    private void OnupdateCustomerOperationCompleted(object arg) {
        if ((this.updateCustomerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.updateCustomerCompleted(this, new updateCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:findBookingByGroup", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse findBookingByGroup([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string groupNumber, bool exact, [System.Xml.Serialization.XmlIgnoreAttribute()] bool exactSpecified) {
        object[] results = this.Invoke("findBookingByGroup", new object[] {
                    session,
                    groupNumber,
                    exact,
                    exactSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginfindBookingByGroup(Session session, string groupNumber, bool exact, bool exactSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("findBookingByGroup", new object[] {
                    session,
                    groupNumber,
                    exact,
                    exactSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndfindBookingByGroup(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void findBookingByGroupAsync(Session session, string groupNumber, bool exact, bool exactSpecified) {
        this.findBookingByGroupAsync(session, groupNumber, exact, exactSpecified, null);
    }
    
    public void findBookingByGroupAsync(Session session, string groupNumber, bool exact, bool exactSpecified, object userState) {
        if ((this.findBookingByGroupOperationCompleted == null)) {
            this.findBookingByGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfindBookingByGroupOperationCompleted);
        }
        this.InvokeAsync("findBookingByGroup", new object[] {
                    session,
                    groupNumber,
                    exact,
                    exactSpecified}, this.findBookingByGroupOperationCompleted, userState);
    }
    
    private void OnfindBookingByGroupOperationCompleted(object arg) {
        if ((this.findBookingByGroupCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.findBookingByGroupCompleted(this, new findBookingByGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getLastCustomerOrder", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse getLastCustomerOrder([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Customer customer) {
        object[] results = this.Invoke("getLastCustomerOrder", new object[] {
                    session,
                    customer});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetLastCustomerOrder(Session session, Customer customer, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getLastCustomerOrder", new object[] {
                    session,
                    customer}, callback, asyncState);
    }
    
    public ServiceResponse EndgetLastCustomerOrder(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }

    public void getLastCustomerOrderAsync(Session session, Customer customer) {
        this.getLastCustomerOrderAsync(session, customer, null);
    }
    
    public void getLastCustomerOrderAsync(Session session, Customer customer, object userState) {
        if ((this.getLastCustomerOrderOperationCompleted == null)) {
            this.getLastCustomerOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLastCustomerOrderOperationCompleted);
        }
        this.InvokeAsync("getLastCustomerOrder", new object[] {
                    session,
                    customer}, this.getLastCustomerOrderOperationCompleted, userState);
    }
    
    private void OngetLastCustomerOrderOperationCompleted(object arg) {
        if ((this.getLastCustomerOrderCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getLastCustomerOrderCompleted(this, new getLastCustomerOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:createCustomer", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse createCustomer([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Customer customer) {
        object[] results = this.Invoke("createCustomer", new object[] {
                    session,
                    customer});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegincreateCustomer(Session session, Customer customer, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("createCustomer", new object[] {
                    session,
                    customer}, callback, asyncState);
    }
    
    public ServiceResponse EndcreateCustomer(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }

    public void createCustomerAsync(Session session, Customer customer) {
        this.createCustomerAsync(session, customer, null);
    }
    
    public void createCustomerAsync(Session session, Customer customer, object userState) {
        if ((this.createCustomerOperationCompleted == null)) {
            this.createCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateCustomerOperationCompleted);
        }
        this.InvokeAsync("createCustomer", new object[] {
                    session,
                    customer}, this.createCustomerOperationCompleted, userState);
    }
    
    private void OncreateCustomerOperationCompleted(object arg) {
        if ((this.createCustomerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.createCustomerCompleted(this, new createCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:loginByLogin", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse loginByLogin([System.Xml.Serialization.XmlElementAttribute("login", IsNullable=true)] string login1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password, int companyId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool companyIdSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cashierLogin, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cashierPassword) {
        object[] results = this.Invoke("loginByLogin", new object[] {
                    login1,
                    password,
                    companyId,
                    companyIdSpecified,
                    cashierLogin,
                    cashierPassword});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginloginByLogin(string login1, string password, int companyId, bool companyIdSpecified, string cashierLogin, string cashierPassword, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("loginByLogin", new object[] {
                    login1,
                    password,
                    companyId,
                    companyIdSpecified,
                    cashierLogin,
                    cashierPassword}, callback, asyncState);
    }
    
    public ServiceResponse EndloginByLogin(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void loginByLoginAsync(string login1, string password, int companyId, bool companyIdSpecified, string cashierLogin, string cashierPassword) {
        this.loginByLoginAsync(login1, password, companyId, companyIdSpecified, cashierLogin, cashierPassword, null);
    }
    
    public void loginByLoginAsync(string login1, string password, int companyId, bool companyIdSpecified, string cashierLogin, string cashierPassword, object userState) {
        if ((this.loginByLoginOperationCompleted == null)) {
            this.loginByLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnloginByLoginOperationCompleted);
        }
        this.InvokeAsync("loginByLogin", new object[] {
                    login1,
                    password,
                    companyId,
                    companyIdSpecified,
                    cashierLogin,
                    cashierPassword}, this.loginByLoginOperationCompleted, userState);
    }
    
    private void OnloginByLoginOperationCompleted(object arg) {
        if ((this.loginByLoginCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.loginByLoginCompleted(this, new loginByLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getSectorSeats", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getSectorSeats([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified, int sectorId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool sectorIdSpecified) {
        object[] results = this.Invoke("getSectorSeats", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetSectorSeats(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getSectorSeats", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetSectorSeats(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getSectorSeatsAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified) {
        this.getSectorSeatsAsync(session, subEventId, subEventIdSpecified, sectorId, sectorIdSpecified, null);
    }
    
    public void getSectorSeatsAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, object userState) {
        if ((this.getSectorSeatsOperationCompleted == null)) {
            this.getSectorSeatsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSectorSeatsOperationCompleted);
        }
        this.InvokeAsync("getSectorSeats", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified}, this.getSectorSeatsOperationCompleted, userState);
    }
    
    private void OngetSectorSeatsOperationCompleted(object arg) {
        if ((this.getSectorSeatsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSectorSeatsCompleted(this, new getSectorSeatsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getTribunes", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getTribunes([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified) {
        object[] results = this.Invoke("getTribunes", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetTribunes(Session session, int subEventId, bool subEventIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getTribunes", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetTribunes(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getTribunesAsync(Session session, int subEventId, bool subEventIdSpecified) {
        this.getTribunesAsync(session, subEventId, subEventIdSpecified, null);
    }
    
    public void getTribunesAsync(Session session, int subEventId, bool subEventIdSpecified, object userState) {
        if ((this.getTribunesOperationCompleted == null)) {
            this.getTribunesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTribunesOperationCompleted);
        }
        this.InvokeAsync("getTribunes", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified}, this.getTribunesOperationCompleted, userState);
    }
    
    private void OngetTribunesOperationCompleted(object arg) {
        if ((this.getTribunesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getTribunesCompleted(this, new getTribunesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:realiseOrder", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse realiseOrder([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int orderId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool orderIdSpecified) {
        object[] results = this.Invoke("realiseOrder", new object[] {
                    session,
                    orderId,
                    orderIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginrealiseOrder(Session session, int orderId, bool orderIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("realiseOrder", new object[] {
                    session,
                    orderId,
                    orderIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse EndrealiseOrder(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void realiseOrderAsync(Session session, int orderId, bool orderIdSpecified) {
        this.realiseOrderAsync(session, orderId, orderIdSpecified, null);
    }
    
    public void realiseOrderAsync(Session session, int orderId, bool orderIdSpecified, object userState) {
        if ((this.realiseOrderOperationCompleted == null)) {
            this.realiseOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrealiseOrderOperationCompleted);
        }
        this.InvokeAsync("realiseOrder", new object[] {
                    session,
                    orderId,
                    orderIdSpecified}, this.realiseOrderOperationCompleted, userState);
    }
    
    private void OnrealiseOrderOperationCompleted(object arg) {
        if ((this.realiseOrderCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.realiseOrderCompleted(this, new realiseOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getCustomerOrders", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getCustomerOrders([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int customerId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool customerIdSpecified) {
        object[] results = this.Invoke("getCustomerOrders", new object[] {
                    session,
                    customerId,
                    customerIdSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetCustomerOrders(Session session, int customerId, bool customerIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getCustomerOrders", new object[] {
                    session,
                    customerId,
                    customerIdSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetCustomerOrders(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getCustomerOrdersAsync(Session session, int customerId, bool customerIdSpecified) {
        this.getCustomerOrdersAsync(session, customerId, customerIdSpecified, null);
    }
    
    public void getCustomerOrdersAsync(Session session, int customerId, bool customerIdSpecified, object userState) {
        if ((this.getCustomerOrdersOperationCompleted == null)) {
            this.getCustomerOrdersOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomerOrdersOperationCompleted);
        }
        this.InvokeAsync("getCustomerOrders", new object[] {
                    session,
                    customerId,
                    customerIdSpecified}, this.getCustomerOrdersOperationCompleted, userState);
    }
    
    private void OngetCustomerOrdersOperationCompleted(object arg) {
        if ((this.getCustomerOrdersCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getCustomerOrdersCompleted(this, new getCustomerOrdersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:isExistCustomerByField", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse isExistCustomerByField([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int fieldType, [System.Xml.Serialization.XmlIgnoreAttribute()] bool fieldTypeSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string fieldValue) {
        object[] results = this.Invoke("isExistCustomerByField", new object[] {
                    session,
                    fieldType,
                    fieldTypeSpecified,
                    fieldValue});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginisExistCustomerByField(Session session, int fieldType, bool fieldTypeSpecified, string fieldValue, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("isExistCustomerByField", new object[] {
                    session,
                    fieldType,
                    fieldTypeSpecified,
                    fieldValue}, callback, asyncState);
    }
    
    public ServiceResponse EndisExistCustomerByField(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void isExistCustomerByFieldAsync(Session session, int fieldType, bool fieldTypeSpecified, string fieldValue) {
        this.isExistCustomerByFieldAsync(session, fieldType, fieldTypeSpecified, fieldValue, null);
    }
    
    public void isExistCustomerByFieldAsync(Session session, int fieldType, bool fieldTypeSpecified, string fieldValue, object userState) {
        if ((this.isExistCustomerByFieldOperationCompleted == null)) {
            this.isExistCustomerByFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnisExistCustomerByFieldOperationCompleted);
        }
        this.InvokeAsync("isExistCustomerByField", new object[] {
                    session,
                    fieldType,
                    fieldTypeSpecified,
                    fieldValue}, this.isExistCustomerByFieldOperationCompleted, userState);
    }
    
    private void OnisExistCustomerByFieldOperationCompleted(object arg) {
        if ((this.isExistCustomerByFieldCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.isExistCustomerByFieldCompleted(this, new isExistCustomerByFieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getCategoryList4Sector", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getCategoryList4Sector([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified, int sectorId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool sectorIdSpecified) {
        object[] results = this.Invoke("getCategoryList4Sector", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetCategoryList4Sector(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getCategoryList4Sector", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetCategoryList4Sector(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getCategoryList4SectorAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified) {
        this.getCategoryList4SectorAsync(session, subEventId, subEventIdSpecified, sectorId, sectorIdSpecified, null);
    }
    
    public void getCategoryList4SectorAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, object userState) {
        if ((this.getCategoryList4SectorOperationCompleted == null)) {
            this.getCategoryList4SectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCategoryList4SectorOperationCompleted);
        }
        this.InvokeAsync("getCategoryList4Sector", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified}, this.getCategoryList4SectorOperationCompleted, userState);
    }
    
    private void OngetCategoryList4SectorOperationCompleted(object arg) {
        if ((this.getCategoryList4SectorCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getCategoryList4SectorCompleted(this, new getCategoryList4SectorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:invalidateCustomer", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse invalidateCustomer([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Customer customer) {
        object[] results = this.Invoke("invalidateCustomer", new object[] {
                    session,
                    customer});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegininvalidateCustomer(Session session, Customer customer, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("invalidateCustomer", new object[] {
                    session,
                    customer}, callback, asyncState);
    }
    
    public ServiceResponse EndinvalidateCustomer(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }

    public void invalidateCustomerAsync(Session session, Customer customer) {
        this.invalidateCustomerAsync(session, customer, null);
    }
    
    public void invalidateCustomerAsync(Session session, Customer customer, object userState) {
        if ((this.invalidateCustomerOperationCompleted == null)) {
            this.invalidateCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OninvalidateCustomerOperationCompleted);
        }
        this.InvokeAsync("invalidateCustomer", new object[] {
                    session,
                    customer}, this.invalidateCustomerOperationCompleted, userState);
    }
    
    private void OninvalidateCustomerOperationCompleted(object arg) {
        if ((this.invalidateCustomerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.invalidateCustomerCompleted(this, new invalidateCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getSubEvent", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse getSubEvent([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified) {
        object[] results = this.Invoke("getSubEvent", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetSubEvent(Session session, int subEventId, bool subEventIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getSubEvent", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse EndgetSubEvent(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void getSubEventAsync(Session session, int subEventId, bool subEventIdSpecified) {
        this.getSubEventAsync(session, subEventId, subEventIdSpecified, null);
    }
    
    public void getSubEventAsync(Session session, int subEventId, bool subEventIdSpecified, object userState) {
        if ((this.getSubEventOperationCompleted == null)) {
            this.getSubEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSubEventOperationCompleted);
        }
        this.InvokeAsync("getSubEvent", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified}, this.getSubEventOperationCompleted, userState);
    }
    
    private void OngetSubEventOperationCompleted(object arg) {
        if ((this.getSubEventCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSubEventCompleted(this, new getSubEventCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getSectorSeatsShortInfo", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse getSectorSeatsShortInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, int subEventId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool subEventIdSpecified, int sectorId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool sectorIdSpecified) {
        object[] results = this.Invoke("getSectorSeatsShortInfo", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetSectorSeatsShortInfo(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getSectorSeatsShortInfo", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified}, callback, asyncState);
    }
    
    public ServiceResponse EndgetSectorSeatsShortInfo(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void getSectorSeatsShortInfoAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified) {
        this.getSectorSeatsShortInfoAsync(session, subEventId, subEventIdSpecified, sectorId, sectorIdSpecified, null);
    }
    
    public void getSectorSeatsShortInfoAsync(Session session, int subEventId, bool subEventIdSpecified, int sectorId, bool sectorIdSpecified, object userState) {
        if ((this.getSectorSeatsShortInfoOperationCompleted == null)) {
            this.getSectorSeatsShortInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSectorSeatsShortInfoOperationCompleted);
        }
        this.InvokeAsync("getSectorSeatsShortInfo", new object[] {
                    session,
                    subEventId,
                    subEventIdSpecified,
                    sectorId,
                    sectorIdSpecified}, this.getSectorSeatsShortInfoOperationCompleted, userState);
    }
    
    private void OngetSectorSeatsShortInfoOperationCompleted(object arg) {
        if ((this.getSectorSeatsShortInfoCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSectorSeatsShortInfoCompleted(this, new getSectorSeatsShortInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getRootEvents", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceArrayResponse getRootEvents([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session) {
        object[] results = this.Invoke("getRootEvents", new object[] {
                    session});
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetRootEvents(Session session, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getRootEvents", new object[] {
                    session}, callback, asyncState);
    }
    
    public ServiceArrayResponse EndgetRootEvents(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceArrayResponse)(results[0]));
    }
    
    public void getRootEventsAsync(Session session) {
        this.getRootEventsAsync(session, null);
    }
    
    public void getRootEventsAsync(Session session, object userState) {
        if ((this.getRootEventsOperationCompleted == null)) {
            this.getRootEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRootEventsOperationCompleted);
        }
        this.InvokeAsync("getRootEvents", new object[] {
                    session}, this.getRootEventsOperationCompleted, userState);
    }
    
    private void OngetRootEventsOperationCompleted(object arg) {
        if ((this.getRootEventsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getRootEventsCompleted(this, new getRootEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:stornOrderTicket", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse stornOrderTicket([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute("stornOrderTicket", IsNullable=true)] string stornOrderTicket1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string reason) {
        object[] results = this.Invoke("stornOrderTicket", new object[] {
                    session,
                    stornOrderTicket1,
                    reason});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginstornOrderTicket(Session session, string stornOrderTicket1, string reason, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("stornOrderTicket", new object[] {
                    session,
                    stornOrderTicket1,
                    reason}, callback, asyncState);
    }
    
    public ServiceResponse EndstornOrderTicket(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void stornOrderTicketAsync(Session session, string stornOrderTicket1, string reason) {
        this.stornOrderTicketAsync(session, stornOrderTicket1, reason, null);
    }
    
    public void stornOrderTicketAsync(Session session, string stornOrderTicket1, string reason, object userState) {
        if ((this.stornOrderTicketOperationCompleted == null)) {
            this.stornOrderTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnstornOrderTicketOperationCompleted);
        }
        this.InvokeAsync("stornOrderTicket", new object[] {
                    session,
                    stornOrderTicket1,
                    reason}, this.stornOrderTicketOperationCompleted, userState);
    }
    
    private void OnstornOrderTicketOperationCompleted(object arg) {
        if ((this.stornOrderTicketCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.stornOrderTicketCompleted(this, new stornOrderTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getLastCashierOrder", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse getLastCashierOrder([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session) {
        object[] results = this.Invoke("getLastCashierOrder", new object[] {
                    session});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BegingetLastCashierOrder(Session session, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("getLastCashierOrder", new object[] {
                    session}, callback, asyncState);
    }
    
    public ServiceResponse EndgetLastCashierOrder(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }

    public void getLastCashierOrderAsync(Session session) {
        this.getLastCashierOrderAsync(session, null);
    }
    
    public void getLastCashierOrderAsync(Session session, object userState) {
        if ((this.getLastCashierOrderOperationCompleted == null)) {
            this.getLastCashierOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLastCashierOrderOperationCompleted);
        }
        this.InvokeAsync("getLastCashierOrder", new object[] {
                    session}, this.getLastCashierOrderOperationCompleted, userState);
    }
    
    private void OngetLastCashierOrderOperationCompleted(object arg) {
        if ((this.getLastCashierOrderCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getLastCashierOrderCompleted(this, new getLastCashierOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:stornOrderItem", RequestNamespace="http://webservices.ticketing.example", ResponseNamespace="http://webservices.ticketing.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
    public ServiceResponse stornOrderItem([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Session session, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string orderItemId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string reason) {
        object[] results = this.Invoke("stornOrderItem", new object[] {
                    session,
                    orderItemId,
                    reason});
        return ((ServiceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginstornOrderItem(Session session, string orderItemId, string reason, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("stornOrderItem", new object[] {
                    session,
                    orderItemId,
                    reason}, callback, asyncState);
    }
    
    public ServiceResponse EndstornOrderItem(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceResponse)(results[0]));
    }
    
    public void stornOrderItemAsync(Session session, string orderItemId, string reason) {
        this.stornOrderItemAsync(session, orderItemId, reason, null);
    }
    
    public void stornOrderItemAsync(Session session, string orderItemId, string reason, object userState) {
        if ((this.stornOrderItemOperationCompleted == null)) {
            this.stornOrderItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnstornOrderItemOperationCompleted);
        }
        this.InvokeAsync("stornOrderItem", new object[] {
                    session,
                    orderItemId,
                    reason}, this.stornOrderItemOperationCompleted, userState);
    }
    
    private void OnstornOrderItemOperationCompleted(object arg) {
        if ((this.stornOrderItemCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.stornOrderItemCompleted(this, new stornOrderItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}
