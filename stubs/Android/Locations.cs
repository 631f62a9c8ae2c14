// Stand-in for Android.Locations: one "gps" provider fed with the phone's fixes.
namespace Android.Locations
{
    using System.Collections.Generic;
    using Android.OS;

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public enum Availability
    {
        OutOfService = 0,
        TemporarilyUnavailable = 1,
        Available = 2
    }

    public enum Accuracy
    {
        NoRequirement = 0,
        Fine = 1,
        Coarse = 2
    }

    public class Criteria
    {
        public Accuracy Accuracy { get; set; }
    }

    public class Location
    {
        public Location(string provider)
        {
            Provider = provider;
        }

        public string Provider { get; private set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class LocationManager
    {
        public const string GpsProvider = "gps";

        private readonly List<ILocationListener> listeners = new List<ILocationListener>();
        private Location lastFix;

        internal LocationManager() { }

        /// <summary>
        /// Criteria and enabledOnly are ignored in this stub, which always lists "gps" alone,
        /// unlike Android, which filters providers by them.
        /// </summary>
        public IList<string> GetProviders(Criteria criteria, bool enabledOnly)
        {
            return new List<string> { GpsProvider };
        }

        public Location GetLastKnownLocation(string provider)
        {
            return lastFix;
        }

        /// <summary>A listener already listening is not added twice.</summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            // The provider, minTime and minDistance are ignored here, so each fix reaches every
            // listener, unlike Android, which throttles updates by time and distance.
            lock (listeners)
                if (!listeners.Contains(listener)) listeners.Add(listener);
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (listeners)
                listeners.Remove(listener);
        }

        /// <summary>A new fix from the phone: kept as the last known one and given to each listener.</summary>
        internal void SetFix(double latitude, double longitude)
        {
            lastFix = new Location(GpsProvider) { Latitude = latitude, Longitude = longitude };
            ILocationListener[] current;
            lock (listeners)
                current = listeners.ToArray();
            foreach (var listener in current)
                listener.OnLocationChanged(lastFix);
        }
    }
}
