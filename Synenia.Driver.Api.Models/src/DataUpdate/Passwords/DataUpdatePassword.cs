/*
 * Holds one numbered set of mode and function passwords for a device data update. Each password is
 * stored as a plain integer, and the item reports itself as part of the Passwords data set. Its Id
 * is the number as text.
 */
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Passwords
{
    public class DataUpdatePassword : DataSetItem
    {
        /// <summary>
        /// Derived from Number and excluded from XML, for example Number 1 yields "1".
        /// </summary>
        [XmlIgnore]
        public override string Id
        {
            get
            {
                return Number.ToString();
            }
        }

        public override DeviceDataSetType DataSet
        {
            get
            {
                return DeviceDataSetType.Passwords;
            }
        }

        /// <summary>
        /// None of these properties carries a Range attribute, so annotation validation places no
        /// bounds on them.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Each password is written as its own element by default, and an unset password is written
        /// as 0.
        /// </summary>
        public int XModePassword { get; set; }

        public int ZModePassword { get; set; }

        public int PModePassword { get; set; }

        public int UModePassword { get; set; }

        public int SModePassword { get; set; }

        public int RModePassword { get; set; }

        public int DModePassword { get; set; }

        public int MModePassword { get; set; }

        public int SchedulePassword { get; set; }

        public int RModeFunctionPassword { get; set; }

        public int SModeFunctionPassword { get; set; }

        public int MainMenuPassword { get; set; }

        public int TurnOffPassword { get; set; }

        public int AdvancePassword { get; set; }

        public int LockPassword { get; set; }

        public int ExtraExitPassword { get; set; }
    }
}
