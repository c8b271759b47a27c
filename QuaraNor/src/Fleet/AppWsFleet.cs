/*
 * Fleet client that drives the terminal printer through the fleet SOAP service: PrintReceipt sends
 * text, and LoadGraphics sends a logo bitmap. Both refresh the operator login, reset any open
 * transaction and then call the service asynchronously. The callback ends the transaction,
 * cancelling it first when the call fails or returns a non-OK code, and forwards the error to
 * ThrowInternalError. The client is registered under POS_APPS.LOYOPT and reads the loyalty service
 * address from the configuration.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using QuaraNor.WsRefFleet;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace QuaraNor.Fleet
{
    class AppWsFleet : BriteRex, IAppFleet
    {
        private FleetWSSoapClient ws_ref;
        private SIdentity identity;

        public AppWsFleet(BrateVel bratevel) : base(POS_APPS.LOYOPT, bratevel)
        {
            ws_ref = new FleetWSSoapClient(GetWsBinding(bratevel.config.app_loyalty_ws_address), 
                                                new EndpointAddress(bratevel.config.app_loyalty_ws_address));
            ws_ref.ClientCredentials.ClientCertificate.Certificate = bratevel.cert_mgr.client_auth_cert;
      
            identity = new SIdentity(){
                tid = bratevel.cert_mgr.tid,
                mid = bratevel.cert_mgr.oid,
                login = 0,
            };
        }

        public string ConnectionTest()
        {
            Guid trx_uuid;
            // Clears an open transaction without starting a new one, then returns the configured
            // tid when the service answers OK.
            if(BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel2(this.identity, trx_uuid);
                base.EndTransaction();
            }
            SResponse response = this.ws_ref.ConnectionTest(this.identity);
            if (response.response_code == EResponseCode.OK)
                return this.identity.tid;
            else
                throw new WsBridgeException((int)response.response_code, response.error_extended_information);
        }

        public void PrintReceipt(string text, APPTRX_FLAGS flags = APPTRX_FLAGS.NONE)
        {
            Guid trx_uuid;
            this.identity.login = this.bratevel.operator_code ?? -1;
            if (base.BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel2(this.identity, trx_uuid);
                base.EndTransaction();
                base.BeginTransaction(out trx_uuid);
            }

            try
            {

                // Returns as soon as the request is started; the outcome shows only in the
                // transaction state and through ThrowInternalError.
                this.ws_ref.BeginUTAPrint(this.identity, trx_uuid, text, 
                    (IAsyncResult ar) => 
                    {
                        SResponse response;
                        try
                        {
                            response = ws_ref.EndUTAPrint(ar);
                        }
                        catch (Exception ex)
                        {
                            // A failing Cancel2 is swallowed, so EndTransaction still runs.
                            try { this.ws_ref.Cancel2(this.identity, trx_uuid); } catch { }
                            base.EndTransaction();
                            bratevel.ThrowInternalError(POS_APPS.PAYOPT, ex);
                            return;
                        }
                        
                        if(response.response_code == EResponseCode.OK)
                        {
                            base.EndTransaction();
                        }
                        else
                        {
                            this.ws_ref.Cancel2(this.identity, trx_uuid);
                            base.EndTransaction();
                            bratevel.ThrowInternalError(POS_APPS.PAYOPT, new WsBridgeException((int)response.response_code, response.error_extended_information));
                        }
                        
                    }, null
                    );

            }
            catch
            {
                // Only failures while starting the call land here; they roll the transaction back
                // and rethrow to the caller.
                this.ws_ref.Cancel2(this.identity, trx_uuid);
                base.EndTransaction();
                throw;
            }
        }

        public void LoadGraphics(Image pic, bool resize, APPTRX_FLAGS flags = APPTRX_FLAGS.NONE)
        {
            // A null image is rejected with the OutOfMemoryException that IAppFleet.LoadGraphics
            // documents.
            if (pic == null) throw new OutOfMemoryException("Za mało pamięci do wykonania operacji.");
            Guid trx_uuid;
            this.identity.login = this.bratevel.operator_code ?? -1;
            if (base.BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel2(this.identity, trx_uuid);
                base.EndTransaction();
                base.BeginTransaction(out trx_uuid);
            }

            Image picRes;
            if (resize)
            {
                // The width is fixed to PRINT_WIDTH and the height is scaled to keep the aspect
                // ratio, with integer division truncating.
                int tWidth = PRINT_WIDTH;
                int tHeight = ((pic.Height * tWidth) / pic.Width);
                if (tHeight < 256)
                    picRes = new Bitmap(pic, PRINT_WIDTH, tHeight);
                else
                {
                    // A height of 256 or more is clamped to 255 so it fits the one-byte header,
                    // and the width is then rescaled from the original. For a 1000x500 image whose
                    // scaled height reaches 256, this gives 255 high and 1000*255/500 = 510 wide.
                    tHeight = 255;
                    tWidth = ((pic.Width * tHeight) / pic.Height);
                    picRes = new Bitmap(pic, tWidth, tHeight);
                }
            }
            else
            {
                // Without resizing, the bitmap keeps its size, and a height above 255 wraps in the
                // header byte: 300 is written as 44.
                picRes = new Bitmap(pic);
            }

            MemoryStream ms = new MemoryStream();

            picRes.Save(ms, ImageFormat.Bmp);
            // The payload is a two-byte header, the height and then 0, followed by the BMP file
            // bytes.
            byte[] imgData = new byte[ms.Length + 2];
            imgData[0] = (byte)picRes.Height;
            imgData[1] = (byte)0x00;
            // GetBuffer may be longer than ms.Length, so only the first Length bytes are copied.
            Array.Copy(ms.GetBuffer(), 0, imgData, 2, ms.Length);



            // The callback handles the result the same way as PrintReceipt's callback.
            this.ws_ref.BeginUTAInitLogoGraphics(this.identity, trx_uuid, imgData,
                (IAsyncResult ar) =>
                {
                    SResponse response;
                    try
                    {
                        response = ws_ref.EndUTAInitLogoGraphics(ar);
                    }
                    catch (Exception ex)
                    {
                        try { this.ws_ref.Cancel2(this.identity, trx_uuid); } catch { }
                        base.EndTransaction();
                        bratevel.ThrowInternalError(POS_APPS.PAYOPT, ex);
                        return;
                    }

                    if (response.response_code == EResponseCode.OK)
                    {
                        base.EndTransaction();
                    }
                    else
                    {
                        this.ws_ref.Cancel2(this.identity, trx_uuid);
                        base.EndTransaction();
                        bratevel.ThrowInternalError(POS_APPS.PAYOPT, new WsBridgeException((int)response.response_code, response.error_extended_information));
                    }

                }, null
                );
        }
    }
}
