/*
 * Declares the interface behind a component registered for COM interop, grouping proxy,
 * web-service, cashier and error properties with operations on bookings, events, orders and PDF
 * tickets. Every method except WersjaBiblioteki returns an int and hands its textual results, plus
 * Blad, back through ref string parameters.
 */
namespace PritaRix {
    /// <summary>
    /// The fixed Guid gives the interface a stable COM identity, so changing it breaks clients
    /// already bound to this identifier.
    /// </summary>
    [System.Runtime.InteropServices.Guid("73DB4157-060A-4CC7-8329-6B84CC1AA683")]
    public interface IPritaRix {
        string WersjaBiblioteki();
        string Proxy_Serwer { get; set; }
        string Proxy_Uzytkownik { get; set; }
        string Proxy_Haslo { get; set; }
        string Ws_Firma_Uzytkownik { get; set; }
        int Ws_Firma_Id_Firmy { get; set; }
        string WS_Firma_Haslo { get; set; }
        int cashierId { get; set; }
        string cashierPassword { get; set; }
        string cashierLogin { get; set; }
        string Ws_Adres_WebService { get; set; }
        int errorCode { get; set; }
        bool errorCodeSpecified { get; set; }
        string errorDesc { get; set; }

        int getEmployeeBookings(ref string Bookings, ref string Blad);
        int findBookingByCustomer(string searchString, bool pesel, bool document, bool card, ref string Booking, ref string Blad);
        int findBookingByGroup(string groupNumber, bool exact, ref string Booking, ref string Blad);
        int confirmBooking(int bookingId, ref string Booking, ref string Blad);
        int getPDFTicket(int orderItemId, string SciezkaNazwaPliku, ref string Blad);
        /// <summary>
        /// Input arrives as in_str and the converted text comes back in out_str rather than as the
        /// return value.
        /// </summary>
        int ConvertToBase64String(string in_str, ref string out_str, ref string Blad);
        int ConvertFromBase64String(string in_str, ref string out_str, ref string Blad);
        int getPDFTicketWithLayout(int orderItemId, int layoutId, string SciezkaNazwaPliku, ref string Blad);
        int getRootEvents(ref string Events, ref string Blad);
        int getSubEvents(int rootEventId, ref string SubEvents, ref string Blad);
        int getSubEvent(int subEventId, ref string SubEvent, ref string Blad);
        int stornOrderTicket(string orderTicket, string reason, ref string Blad);
        int stornOrder(string orderNumber, string reason, ref string Blad);
        int getCustomerOrders(int customerId, ref string customerOrders, ref string Blad);
        int getOrder(int orderId, ref string Order, ref string Blad);
        /// <summary>
        /// Two results, orderNumber and ticketNumber, come back from one call through separate ref
        /// parameters.
        /// </summary>
        int getCustomerTicketNumber(int customerId, int idOrderItem, ref string orderNumber, ref string ticketNumber, ref string Blad);
        int getOrderNumber(int orderId, ref string orderNumber, ref string Blad);
    }
}
