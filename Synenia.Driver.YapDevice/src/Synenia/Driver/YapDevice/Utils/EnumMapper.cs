using System.Collections.Generic;

namespace Synenia.Driver.YapDevice.Utils
{
    /// <summary>
    /// Two-way map between a general enum and a device enum. A subclass gives one direction;
    /// the other is its inverse, built once (the first key wins where several keys share a value). Values
    /// missing from the map give the default of that direction.
    /// </summary>
    public abstract class EnumMapper<TFrom, TTo>
    {
        public abstract TTo DefaultValue { get; }

        public abstract TFrom ReverseDefaultValue { get; }

        private Dictionary<TFrom, TTo> _forward;

        private Dictionary<TTo, TFrom> _reverse;

        protected virtual Dictionary<TFrom, TTo> ForwardMapping => _forward ?? (_forward = Invert(ReverseMapping));

        protected virtual Dictionary<TTo, TFrom> ReverseMapping => _reverse ?? (_reverse = Invert(ForwardMapping));

        public virtual TTo Map(TFrom value)
        {
            TTo result;
            return ForwardMapping.TryGetValue(value, out result) ? result : DefaultValue;
        }

        public virtual TFrom Map(TTo value)
        {
            TFrom result;
            return ReverseMapping.TryGetValue(value, out result) ? result : ReverseDefaultValue;
        }

        private static Dictionary<TValue, TKey> Invert<TKey, TValue>(Dictionary<TKey, TValue> mapping)
        {
            var inverse = new Dictionary<TValue, TKey>();
            foreach (var pair in mapping)
            {
                if (!inverse.ContainsKey(pair.Value))
                {
                    inverse.Add(pair.Value, pair.Key);
                }
            }
            return inverse;
        }
    }
}
