// Stand-in for Prism's region behaviors: a behavior attached to one region, and the registry of
// behavior types that the bootstrapper gives every region.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Prism.Regions
{
    public abstract class RegionBehavior
    {
        public IRegion Region { get; set; }

        public void Attach()
        {
            OnAttach();
        }

        protected abstract void OnAttach();
    }

    public interface IRegionBehaviorFactory : IEnumerable<Type>
    {
        void AddIfMissing(string behaviorKey, Type behaviorType);
    }

    public class RegionBehaviorFactory : IRegionBehaviorFactory
    {
        private readonly Dictionary<string, Type> behaviorTypes = new Dictionary<string, Type>();

        public void AddIfMissing(string behaviorKey, Type behaviorType)
        {
            if (!behaviorTypes.ContainsKey(behaviorKey))
            {
                behaviorTypes.Add(behaviorKey, behaviorType);
            }
        }

        public IEnumerator<Type> GetEnumerator()
        {
            return behaviorTypes.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
