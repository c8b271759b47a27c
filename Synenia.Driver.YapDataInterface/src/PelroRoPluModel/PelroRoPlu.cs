/*
 * Holds one PelroRo PLU record: a reference code, a PLU code, a name and a price, each readable
 * and writable with no checks.
 */
namespace PelroRoPluModel
{
    using System;

    internal sealed class PelroRoPlu : Synenia.Driver.YapDataInterface.DataObjects.PelroRo.IYapPelroRo_PLU
    {
        private long referenceCode;
        private int pluCode;
        private String name;
        private String price;

        #region | Public PLU properties |

        public long ReferenceCode
        {
            get => referenceCode;
            set => referenceCode = value;
        }
        public Int32 PLUCode
        {
            get => pluCode;
            set => pluCode = value;
        }
        public String Name
        {
            get => name;
            set => name = value;
        }
        /// <summary>
        /// The price is kept as text, so no number format or rounding is applied in this class.
        /// </summary>
        public String Price
        {
            get => price;
            set => price = value;
        }

        #endregion | Public PLU properties |

        #region | ALL PUBLIC METHODS & EVENTS & CONSTRUCTOR BELOW THIS LINE |

        public PelroRoPlu() : base()
        {
            // Both codes start at -1 and both strings start empty, so a record that was never
            // filled in differs from one with code 0.
            referenceCode = -1;
            pluCode = -1;
            name = String.Empty;
            price = String.Empty;
        }

        #endregion | ALL PUBLIC METHODS & EVENTS & CONSTRUCTOR ABOVE THIS LINE |
    }
}
