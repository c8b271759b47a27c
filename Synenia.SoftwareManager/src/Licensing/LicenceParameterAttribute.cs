namespace Synenia.SoftwareManager.Licensing
{
    using System;

    /// <summary>
    /// Marks a property of a typed licence that is filled from the licence parameter of this name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LicenceParameterAttribute : Attribute
    {
        public LicenceParameterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
