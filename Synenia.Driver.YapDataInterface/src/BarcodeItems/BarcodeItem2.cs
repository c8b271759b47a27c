/*
 * Holds one barcode item: a linked AI code number, a status string and a reference to an AI code
 * object. All three are freely settable with no checks.
 */
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace BarcodeItems
{
    internal class BarcodeItem2 : IYapNETBarcodeItem
    {
        private int aiCodeLinkedNumber;
        private string statusField;
        private IYapNETAiCode code128Field;

        public BarcodeItem2()
            : base()
        {
            this.aiCodeLinkedNumber = -1;

            this.statusField = "";

            // Code128Field starts null and stays null until assigned, so readers must test it
            // before dereferencing it; the other two fields start at -1 and empty.
            this.code128Field = null;
        }

        public int AiCodeLinkedNumber
        {
            get
            {
                return this.aiCodeLinkedNumber;
            }

            set
            {
                this.aiCodeLinkedNumber = value;
            }
        }

        public string StatusField
        {
            get
            {
                return this.statusField;
            }

            set
            {
                this.statusField = value;
            }
        }

        public IYapNETAiCode Code128Field
        {
            get
            {
                return this.code128Field;
            }

            // The setter keeps the given reference itself, so the object is shared with the
            // caller.
            set
            {
                this.code128Field = value;
            }
        }
    }
}
