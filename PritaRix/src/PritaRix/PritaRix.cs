#pragma warning disable 1591

namespace PritaRix
{
	using System;
	using System.IO;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[ClassInterface(ClassInterfaceType.None)]
	[GuidAttribute("A8302B9F-C1BA-4FBF-8239-358E2577EC75")]
	public class PritaRix : IPritaRix
	{
		//pola klasy
		internal int _firma_id_firmy = 0;
		internal System.Int32 _cashierId = 0;

		internal string _proxy_serwer = string.Empty;
		internal string _proxy_uzytk = string.Empty;
		internal string _proxy_haslo = string.Empty;
		internal string _firma_uzytk = string.Empty;
		internal string _firma_haslo = string.Empty;
		internal string _portal_haslo = string.Empty;
		internal string _ws_adres_webservice = string.Empty;
		internal System.Int32 _errorCode = 0;
		internal System.Boolean _errorCodeSpecified = true;
		internal string _errorDesc = string.Empty;

		internal string _cashierPassword = string.Empty;
		internal string _cashierLogin = string.Empty;

		public PritaRix()
		{
		}

		#region Właściwości klasy

			/// <summary>
			/// Nazwa serwera proxy.
			/// </summary>
			public string Proxy_Serwer
			{
				get 
				{
					return _proxy_serwer;
				}
				set 
				{
					_proxy_serwer = value;
				}
			}

			/// <summary>
			/// Nazwa użytkownika łączącego się z serwerem proxy.
			/// </summary>
			public string Proxy_Uzytkownik
			{
				get 
				{
					return _proxy_uzytk;
				}
				set 
				{
					_proxy_uzytk = value;
				}
			}

			/// <summary>
			/// Hasło użytkownika łączącego się z serwerem proxy.
			/// </summary>
			public string Proxy_Haslo
			{
				get 
				{
					return _proxy_haslo;
				}
				set 
				{
					_proxy_haslo = value;
				}
			}

			/// <summary>
			/// Nazwa użytkownika Web Service.
			/// </summary>
			public string Ws_Firma_Uzytkownik
			{
				get 
				{
					return _firma_uzytk;
				}
				set 
				{
					_firma_uzytk = value;
				}
			}

			/// <summary>
			/// Identyfikator firmy, która łączy sie z Web Service.
			/// </summary>
			public int Ws_Firma_Id_Firmy
			{
				get
				{
					return _firma_id_firmy;
				}
				set 
				{
					_firma_id_firmy = value;
				}
			}

			/// <summary>
			/// Hasło firmy w Web Service.
			/// </summary>
			public string WS_Firma_Haslo
			{
				get 
				{
					return _firma_haslo;
				}
				set 
				{
					_firma_haslo = value;
				}
			}

			/// <summary>
			/// Identyfikator kasjera.
			/// </summary>
			public System.Int32 cashierId
			{
				get
				{
					return _cashierId;
				}

				set
				{
					_cashierId = value;
				}
			}

			/// <summary>
			/// Hasło kasjera.
			/// </summary>
			public string cashierPassword
			{
				get 
				{
					return _cashierPassword;
				}
				set 
				{
					_cashierPassword = value;
				}
			}

			/// <summary>
			/// Login kasjera.
			/// </summary>
			public string cashierLogin
			{
				get 
				{
					return _cashierLogin;
				}
				set 
				{
					_cashierLogin = value;
				}
			}

			/// <summary>
			/// Adres webservice.
			/// </summary>
			public string Ws_Adres_WebService
			{
				get 
				{
					return _ws_adres_webservice;
				}
				set 
				{
					_ws_adres_webservice = value;
				}
			}

			/// <summary>
			/// Kod błędu usługi.
			/// </summary>
			public System.Int32 errorCode
			{
				get
				{
					return _errorCode;
				}

				set
				{
					_errorCode = value;
				}
			}

			public System.Boolean errorCodeSpecified
			{
				get
				{
					return _errorCodeSpecified;
				}

				set
				{
					_errorCodeSpecified = value;
				}
			}

			/// <summary>
			/// Opis kodu błędu usługi.
			/// </summary>
			public string errorDesc
			{
				get 
				{
					return _errorDesc;
				}
				set 
				{
					_errorDesc = value;
				}
			}

		#endregion

		#region Metody klasy

			public string WersjaBiblioteki()
			{
                return "1.0.0.0";
			}

			private System.Net.WebProxy Get_Proxy()
			{
				if (this.Proxy_Serwer != string.Empty)
				{
					System.Net.NetworkCredential proxy_credential = new System.Net.NetworkCredential(this.Proxy_Uzytkownik, this.Proxy_Haslo);
					System.Net.WebProxy proxy_web = new System.Net.WebProxy(this.Proxy_Serwer);
					proxy_web.Credentials = proxy_credential;
					return proxy_web;
				}
				else
				{
					return null;
				}
			}

			/// <summary>
			/// Logowanie do WebService 
			/// </summary>
			/// <returns>Sesja</returns>
			public Session Login(
				ref int StatusLog,
				ref string Blad,
				ref EnterWebService ws)
			{
				StatusLog = 0;

				
				ServiceResponse serviceResponse = new ServiceResponse();

				try
				{
					ws = GetWS();
					serviceResponse = ws.loginByLogin(
						this.Ws_Firma_Uzytkownik, 
						this.WS_Firma_Haslo,
						this.Ws_Firma_Id_Firmy,
						true,
						this.cashierLogin, 
						this.cashierPassword
					);

					if (serviceResponse.status != null)
					{
						SetError(serviceResponse.status);
					}

				}
				catch (System.Net.WebException wyj)
				{
					//nie wspierat autentykacji
					if (wyj.Message.Contains("407"))
					{
						Blad = wyj.Message;
						StatusLog = -407;
					}
					else
					{
						Blad = wyj.Message;
						StatusLog = -1;
					}
				}
				catch (Exception wyj)
				{
					Blad = wyj.Message;
					StatusLog = -1;
				}

				return (Session)serviceResponse.response;
			}

			/// <summary>
			/// Wylogowanie z WebService, usunięcie obiektu Session. 
			/// </summary>
			public void Logout(Session session)
			{
				try
				{
					EnterWebService ws = GetWS();
					ws.logout(session);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Zwraca zmieniony XML rezerwacji na pracowników (dla których sprawdzane są wolne miejsca).
			/// </summary>
			public int getEmployeeBookings(ref string Bookings, ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					int typBledu = 0;
					string loginError = String.Empty;
					ServiceResponse serviceResponse = new ServiceResponse();
					EnterWebService _ws_sportdata = null;

					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					response = _ws_sportdata.getEmployeeBookings(session);

					SetError(response.status);

					//konwertuj XML
					Bookings = SimpleServiceArrayXML(ObiektDoXml(typeof(ServiceArrayResponse), response));

					if (response.response != null) Logout(session);
				}
				catch (Exception e)
				{
					Blad = e.Message;
					return -1;
				}
				return 0;
			}

			public int findBookingByCustomer(System.String searchString,
				System.Boolean pesel,
				System.Boolean document,
				System.Boolean card,
				ref string Booking,
				ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					ServiceResponse serviceResponse = new ServiceResponse();
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					response = _ws_sportdata.findBookingByCustomer(session, searchString, pesel, true, document, true, card, true);

					SetError(response.status);

					//konwertuj XML
					Booking = SimpleServiceArrayXML(ObiektDoXml(typeof(ServiceArrayResponse), response));

					if (response.response != null) Logout(session);
				}
				catch (Exception e)
				{
					Blad = e.Message;
					return -1;
				}
				return 0;
			}

			public int findBookingByGroup(System.String groupNumber,
				System.Boolean exact,
				ref string Booking,
				ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					ServiceResponse serviceResponse = new ServiceResponse();
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					response = _ws_sportdata.findBookingByGroup(session, groupNumber, exact, true);

					SetError(response.status);

					//konwertuj XML
					Booking = SimpleServiceArrayXML(ObiektDoXml(typeof(ServiceArrayResponse), response));

					if (response.response != null) Logout(session);
				}
				catch (Exception e)
				{
					Blad = e.Message;
					return -1;
				}
				return 0;
			}

			public int confirmBooking(System.Int32 bookingId,
				ref string Booking,
				ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					ServiceResponse serviceResponse = new ServiceResponse();
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					response = _ws_sportdata.confirmBooking(session, bookingId, true);

					SetError(response.status);

					//konwertuj XML
					Booking = SimpleServiceArrayXML(ObiektDoXml(typeof(ServiceArrayResponse), response));

					if (response.response != null) Logout(session);
				}
				catch (Exception e)
				{
					Blad = e.Message;
					return -1;
				}
				return 0;
			}

			/// <summary>
			/// Metoda zwraca bilet podany w sesji w wersji do wyświetlenia PDF. Odpowiedź z usługi zapisywana 
			/// 	jest do pliku wskazanego sciezkaNazwaPliku. 
			/// </summary>
			public int getPDFTicket(System.Int32 orderItemId, string SciezkaNazwaPliku, ref string Blad)
			{
				ServiceResponse response = new ServiceResponse();

				try
				{
					Blad = string.Empty;
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;

					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					response = _ws_sportdata.getPDFTicket(session, orderItemId, true);

					SetError(response.status);

                    Ticket bilet = new Ticket();
					//obiekt typu Ticket
                    bilet = (Ticket)response.response;
					//zdekoduj base64String
					byte[] odp = Convert.FromBase64String(bilet.ticketPdfView);
					//zapisz do pliku
					BinaryWriter bw = new BinaryWriter(System.IO.File.Open(SciezkaNazwaPliku, System.IO.FileMode.Create));
					bw.Write(odp);
					bw.Close();

					if (response.response != null) Logout(session);
				}
				catch (Exception wyj)
				{
					Blad = wyj.Message;
					return -1;
				}

				return 0;
			}

			/// <summary>
			/// Metoda zwraca bilet podany w sesji w wersji do wyświetlenia PDF. Odpowiedź z usługi zapisywana 
			/// 	jest do pliku wskazanego sciezkaNazwaPliku. 
			/// </summary>
			public int getPDFTicketWithLayout(System.Int32 orderItemId, System.Int32 layoutId, string SciezkaNazwaPliku, ref string Blad)
			{
				ServiceResponse response = new ServiceResponse();

				try
				{
					Blad = string.Empty;
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;

					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					response = _ws_sportdata.getPDFTicketWithLayout(session, orderItemId, true, layoutId, true);

					SetError(response.status);

                    Ticket bilet = new Ticket();
					//obiekt typu Ticket
                    bilet = (Ticket)response.response;
					//zdekoduj base64String
					byte[] odp = Convert.FromBase64String(bilet.ticketPdfView);
					//zapisz do pliku
					BinaryWriter bw = new BinaryWriter(System.IO.File.Open(SciezkaNazwaPliku, System.IO.FileMode.Create));
					bw.Write(odp);
					bw.Close();

					if (response.response != null) Logout(session);
				}
				catch (Exception wyj)
				{
					Blad = wyj.Message;
					return -1;
				}

				return 0;
			}

			/// <summary>
			///	metoda zwraca kalendarz wydarzeń 
			/// </summary>
			public int getRootEvents(ref string Events, ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					Blad = string.Empty;
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					response = _ws_sportdata.getRootEvents(session);

					SetError(response.status);

					Events = SimpleServiceArrayXML(ObiektDoXml(typeof(ServiceArrayResponse), response));

					if (response.response != null) Logout(session);
				}
				catch (Exception wyj)
				{
					Blad = wyj.Message;
					return -1;
				}

				return 0;
			}

			/// <summary>
			/// Metoda żraca wydarzenia dla podanego wydarzenia głównego
			/// </summary>
			public int getSubEvents(System.Int32 rootEventId, ref string SubEvents, ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					Blad = string.Empty;
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					response = _ws_sportdata.getSubEvents(session, rootEventId, true);

					SetError(response.status);

					SubEvents = SimpleServiceArrayXML(ObiektDoXml(typeof(ServiceArrayResponse), response));

					if (response.response != null) Logout(session);
				}
				catch (Exception wyj)
				{
					Blad = wyj.Message;
					return -1;
				}

				return 0;
			}

			/// <summary>
			/// Metoda zwraca wydarzenie dla podanego wydarzenia głównego.
			/// </summary>
			public int getSubEvent(System.Int32 subEventId, ref string SubEvent, ref string Blad)
			{
				ServiceResponse response = new ServiceResponse();

				try
				{
					Blad = string.Empty;
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					response = _ws_sportdata.getSubEvent(session, subEventId, true);

					SetError(response.status);

					SubEvent = ObiektDoXml(typeof(ServiceResponse), response);

					if (response.response != null) Logout(session);
				}
				catch (Exception wyj)
				{
					Blad = wyj.Message;
					return -1;
				}

				return 0;
			}

			public int stornOrderTicket(System.String orderTicket, System.String reason, ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					ServiceResponse serviceResponse = new ServiceResponse();
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					serviceResponse = _ws_sportdata.stornOrderTicket(session, orderTicket, reason);

					SetError(serviceResponse.status);

					if (serviceResponse.response != null) Logout(session);
				}
				catch (Exception e)
				{
					Blad = e.Message;
					return -1;
				}
				return 0;
			}

			public int stornOrder(System.String orderNumber, System.String reason, ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					ServiceResponse serviceResponse = new ServiceResponse();
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					serviceResponse = _ws_sportdata.stornOrder(session, orderNumber, reason);

					SetError(serviceResponse.status);

					if (serviceResponse.response != null) Logout(session);
				}
				catch (Exception e)
				{
					Blad = e.Message;
					return -1;
				}
				return 0;
			}

			/// <summary>
			/// Metoda zwraca listę zamówień posortowanych wg daty złożenia zamówienia. 
			/// </summary>
			public int getCustomerOrders(System.Int32 customerId, ref string customerOrders, ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					ServiceResponse serviceResponse = new ServiceResponse();
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					response = _ws_sportdata.getCustomerOrders(session, customerId, true);

					SetError(response.status);

					customerOrders = ObiektDoXml(typeof(ServiceArrayResponse), response);

					if (response.response != null) Logout(session);
				}
				catch (Exception e)
				{
					Blad = e.Message;
					return -1;
				}
				return 0;
			}

			/// <summary>
			/// Metoda zwraca zamówienie o wskazanym identyfikatorze.
			/// </summary>
			public int getOrder(System.Int32 orderId, ref string Order, ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					ServiceResponse serviceResponse = new ServiceResponse();
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					serviceResponse = _ws_sportdata.getOrder(session, orderId, true);

					SetError(serviceResponse.status);

					Order = ObiektDoXml(typeof(ServiceResponse), serviceResponse);

					if (serviceResponse.response != null) Logout(session);
				}
				catch (Exception e)
				{
					Blad = e.Message;
					return -1;
				}
				return 0;
			}

			public int getCustomerTicketNumber(System.Int32 customerId, 
				System.Int32 idOrderItem, 
				ref string orderNumber, 
				ref string ticketNumber, 
				ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					ServiceResponse serviceResponse = new ServiceResponse();
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					response = _ws_sportdata.getCustomerOrders(session, customerId, true);

					SetError(response.status);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}

					//sprawdzenie czy precezywne
					Order ord;
					OrderItem[] oi;
					foreach(ServiceObject zam_obj in response.response)
					{
						ord = (Order)zam_obj;
						oi = ord.orderItems == null ? null : Array.FindAll(ord.orderItems, o => o.idOrderItem == idOrderItem);
						if (oi != null && oi.Length > 0)
						{
							ticketNumber = oi[0].ticketNumber;
							orderNumber = ord.orderNumber;
							break;
						}
					}

					if (response.response != null) Logout(session);
				}
				catch (Exception e)
				{
					Blad = e.Message;
					return -1;
				}

				return 0;
			}

			/// <summary>
			/// Metoda zwraca numer zamówienia o podanym identyfikatorze.
			/// </summary>
			public int getOrderNumber(System.Int32 orderId, ref string orderNumber, ref string Blad)
			{
				ServiceArrayResponse response = new ServiceArrayResponse();

				try
				{
					ServiceResponse serviceResponse = new ServiceResponse();
					EnterWebService _ws_sportdata = null;

					int typBledu = 0;
					string loginError = string.Empty;
					Session session = Login(ref typBledu, ref loginError, ref _ws_sportdata);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}
					if (typBledu != 0)
					{
						Blad = loginError;
						return typBledu;
					}

					//odpowiedź usługi
					serviceResponse = _ws_sportdata.getOrder(session, orderId, true);

					SetError(serviceResponse.status);

					if (this.errorCode != 0)
					{
						Blad = this.errorDesc;
						return -1;
					}

					//sprawdzenie czy precezywne
					Order ord;
					ord = serviceResponse.response as Order;
					if (ord != null && ord.idOrder == orderId)
					{
						orderNumber = ord.orderNumber;
					}

					if (serviceResponse.response != null) Logout(session);
				}
				catch (Exception e)
				{
					Blad = e.Message;
					return -1;
				}

				return 0;
			}

			public static string ObiektDoXml(Type typ, object obiekt)
			{
				try
				{
					XmlSerializerNamespaces xs_ns = new XmlSerializerNamespaces();
					xs_ns.Add("", ""); //Uwzględnij pusty rekord informujący o braku przystawki
					XmlSerializer xs = new XmlSerializer(typ, "");
					System.IO.MemoryStream ms = new System.IO.MemoryStream();

					System.Xml.XmlWriterSettings xml_sett = new System.Xml.XmlWriterSettings();
					xml_sett.Encoding = System.Text.Encoding.UTF8;
					xml_sett.Indent = true;

					System.Xml.XmlWriter sw = System.Xml.XmlWriter.Create(ms, xml_sett);

					xs.Serialize(sw, obiekt, xs_ns);

					string bom = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetPreamble());
					string wyjscie = System.Text.Encoding.UTF8.GetString(ms.ToArray());

					if (wyjscie.StartsWith(bom))
					{
						wyjscie = wyjscie.Remove(0, bom.Length);
					}

					return wyjscie;
				}
				catch (Exception e)
				{
					throw e;
				}
			}

			public void SetError(Status sr)
			{
				errorCode = sr.errorCode;
				errorDesc = sr.errorDesc;
				errorCodeSpecified = sr.errorCodeSpecified;
			}

			public EnterWebService GetWS()
			{
				EnterWebService ws = new EnterWebService();
				ws.Url = _ws_adres_webservice;
				ws.Proxy = Get_Proxy();
				return ws;
			}

			/// <summary>
			/// Zwraca uproszczoną, czytelną strukturę xml (spłaszczoną) do testów usługi.
			/// </summary>
			public string SimpleServiceArrayXML(string xmlStr)
			{
				try
				{
					//utwórz ?strumień?
					byte[] dane = System.Text.Encoding.UTF8.GetBytes(xmlStr);
					//utwórz bufor
					MemoryStream ms = new MemoryStream(dane);
					//czytnik XML-a na podstawie strumienia
					System.Xml.XmlReader xt = System.Xml.XmlReader.Create(ms);

					//dokument wejściowy transformacji
					System.Xml.XPath.XPathDocument xp = new System.Xml.XPath.XPathDocument(xt);

					System.Reflection.Assembly thisExe;
					//uchwyt do bieżącego zestawu
					thisExe = System.Reflection.Assembly.GetExecutingAssembly();
					System.IO.Stream file = thisExe.GetManifestResourceStream(thisExe.GetName().Name + ".SimpleSvcArrayResponseTrans.xsl");
						
					//obiekt XSLT
					System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();

					//czytnik plików XSLT
					System.Xml.XmlTextReader tr = new System.Xml.XmlTextReader(file);
					
					//załaduj XSLT
					xslt.Load(tr);

					MemoryStream ms2 = new MemoryStream();
				
					//wykonaj transformację
					xslt.Transform(xp, null, ms2);

					string bom = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetPreamble());
					string wyjscie = System.Text.Encoding.UTF8.GetString(ms2.GetBuffer(), 0, (int)ms2.Length);

					if (wyjscie.StartsWith(bom))
					{
						wyjscie = wyjscie.Remove(0, bom.Length);
					}

					return wyjscie;
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Metoda serializuje string do base64String
			/// </summary>
			/// <param name="in_str">string wejściowy</param>
			/// <param name="out_str">string wyjściowy</param>
			public int ConvertToBase64String(string in_str, ref string out_str, ref string Blad)
			{
				try
				{
					Blad = string.Empty;
					//tablica bajtów
					byte[] daneB = System.Text.Encoding.UTF8.GetBytes(in_str);
					//konwertowanie
					out_str = System.Convert.ToBase64String(daneB);
					return 0;
				}
				catch (Exception w)
				{
					Blad = w.Message;
					return -1;
				}
			}

			/// <summary>
			/// Metoda deserializuje string do base64String
			/// </summary>
			/// <param name="in_str">string wejściowy</param>
			/// <param name="out_str">string wyjściowy</param>
			public int ConvertFromBase64String(string in_str, ref string out_str, ref string Blad)
			{
				try
				{
					Blad = string.Empty;
					//base64String do tablicy bajtów
					byte[] daneB = Convert.FromBase64String(in_str);
					//konwertowanie odpowiedzi do UTF-8
					out_str = System.Text.Encoding.UTF8.GetString(daneB);
					return 0;
				}
				catch (Exception w)
				{
					Blad = w.Message;
					return -1;
				}
			}
		#endregion
	}

	/// <summary>
	/// Stałe.
	/// </summary>
	public abstract class Stale
	{
		/// <summary>
		/// Komunikat błędu logowania do usługi.
		/// </summary>
		public const string BLAD_LOGOWANIA_DO_WS_SPORTDATA = "Podczas logowania do usługi wystąpił błąd:\r\nBłąd: {0}\r\nNr: {1}";
	}
}
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void add2OrderCompletedEventHandler(object sender, add2OrderCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void cancelOrderCompletedEventHandler(object sender, cancelOrderCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void confirmAboReservationByTicketOrderNumberCompletedEventHandler(object sender, confirmAboReservationByTicketOrderNumberCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void confirmAboReservationCompletedEventHandler(object sender, confirmAboReservationCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void confirmBookingCompletedEventHandler(object sender, confirmBookingCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void createCustomerCompletedEventHandler(object sender, createCustomerCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void fakeFunctionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void findBookingByCustomerCompletedEventHandler(object sender, findBookingByCustomerCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void findBookingByGroupCompletedEventHandler(object sender, findBookingByGroupCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void findBookingByIdCompletedEventHandler(object sender, findBookingByIdCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void findBookingByNumberCompletedEventHandler(object sender, findBookingByNumberCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getCategoryList4SectorCompletedEventHandler(object sender, getCategoryList4SectorCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getCategoryListCompletedEventHandler(object sender, getCategoryListCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getCustomerByFieldCompletedEventHandler(object sender, getCustomerByFieldCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getCustomerByFieldsCompletedEventHandler(object sender, getCustomerByFieldsCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getCustomerOrdersCompletedEventHandler(object sender, getCustomerOrdersCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getEmployeeBookingsCompletedEventHandler(object sender, getEmployeeBookingsCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getImagesHostCompletedEventHandler(object sender, getImagesHostCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getLastCashierOrderCompletedEventHandler(object sender, getLastCashierOrderCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getLastCustomerOrderCompletedEventHandler(object sender, getLastCustomerOrderCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getOrderCompletedEventHandler(object sender, getOrderCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getPDFTicketCompletedEventHandler(object sender, getPDFTicketCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getPDFTicketWithLayoutCompletedEventHandler(object sender, getPDFTicketWithLayoutCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getPriceList4SectorCompletedEventHandler(object sender, getPriceList4SectorCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getPriceListCompletedEventHandler(object sender, getPriceListCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getRootEventsCompletedEventHandler(object sender, getRootEventsCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getSectorSeatsCompletedEventHandler(object sender, getSectorSeatsCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getSectorSeatsFastCompletedEventHandler(object sender, getSectorSeatsFastCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getSectorSeatsShortInfoCompletedEventHandler(object sender, getSectorSeatsShortInfoCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getSectorsCompletedEventHandler(object sender, getSectorsCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getSubEventCompletedEventHandler(object sender, getSubEventCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getSubEventsCompletedEventHandler(object sender, getSubEventsCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getTribuneCompletedEventHandler(object sender, getTribuneCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void getTribunesCompletedEventHandler(object sender, getTribunesCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void invalidateCustomerCompletedEventHandler(object sender, invalidateCustomerCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void isExistCustomerByFieldCompletedEventHandler(object sender, isExistCustomerByFieldCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void loginByLoginCompletedEventHandler(object sender, loginByLoginCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void loginCompletedEventHandler(object sender, loginCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void logoutCompletedEventHandler(object sender, logoutCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void realiseOrderCompletedEventHandler(object sender, realiseOrderCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void removeFromOrderCompletedEventHandler(object sender, removeFromOrderCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void setCustomerCompletedEventHandler(object sender, setCustomerCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void stornOrderCompletedEventHandler(object sender, stornOrderCompletedEventArgs e);
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
public delegate void stornOrderItemCompletedEventHandler(object sender, stornOrderItemCompletedEventArgs e);

#pragma warning restore 1591
