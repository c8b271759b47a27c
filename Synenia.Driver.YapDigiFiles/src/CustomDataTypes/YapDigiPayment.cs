using System;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// One payment line of a receipt total: its index, payment number, quantity, amounts in
    /// local currency and in euro, status and points.
    /// </summary>
    [Serializable]
    public class YapDigiPayment
    {
        public int PaymentRecordIndex { get; set; }

        public int PaymentNumber { get; set; }

        public int PaymentQuantity { get; set; }

        public double PaymentAmountLocal { get; set; }

        public double PaymentAmountEuro { get; set; }

        public int PaymentStatus { get; set; }

        public int PaymentPoints { get; set; }
    }
}
