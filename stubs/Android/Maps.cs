// Stand-in for Google Maps (Android.Gms.Maps): markers and the camera are recorded; nothing is drawn or fetched.
namespace Android.Gms.Maps
{
    using System;
    using System.Collections.Generic;
    using Android.App;
    using Android.Gms.Maps.Model;

    /// <summary>Nothing is drawn, so the options only chain.</summary>
    public class GoogleMapOptions
    {
        public GoogleMapOptions InvokeMapType(int mapType)
        {
            return this;
        }

        public GoogleMapOptions InvokeZoomControlsEnabled(bool enabled)
        {
            return this;
        }

        public GoogleMapOptions InvokeCompassEnabled(bool enabled)
        {
            return this;
        }
    }

    public class MapFragment : Fragment
    {
        private readonly GoogleMap map = new GoogleMap();

        private MapFragment() { }

        public GoogleMap Map { get { return map; } }

        public static MapFragment NewInstance(GoogleMapOptions options)
        {
            return new MapFragment();
        }
    }

    public class GoogleMap
    {
        public const int MapTypeNormal = 1;

        internal readonly List<Marker> Markers = new List<Marker>();

        internal GoogleMap() { }

        public bool MyLocationEnabled { get; set; }
        public CameraUpdate Camera { get; private set; }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = options.Create();
            Markers.Add(marker);
            return marker;
        }

        public void AnimateCamera(CameraUpdate update)
        {
            // The update is stored at once and nothing moves, unlike Google Maps, which animates
            // the camera over time.
            Camera = update;
        }

        public class MarkerClickEventArgs : EventArgs
        {
        }
    }

    public class CameraUpdate
    {
        internal CameraUpdate(LatLng target, float zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        public LatLng Target { get; private set; }
        public float Zoom { get; private set; }

        public override string ToString()
        {
            return Target + " zoom " + Zoom;
        }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom)
        {
            return new CameraUpdate(new LatLng(latLng.Latitude, latLng.Longitude), zoom);
        }
    }
}

namespace Android.Gms.Maps.Model
{
    using System;
    using System.Globalization;
    using Android.App;

    public class LatLng
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", Latitude, Longitude);
        }
    }

    public class LatLngBounds
    {
        private LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; private set; }
        public LatLng Northeast { get; private set; }

        public LatLng Center
        {
            get { return new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2); }
        }

        public class Builder
        {
            private double south = double.MaxValue, west = double.MaxValue, north = double.MinValue, east = double.MinValue;

            public Builder Include(LatLng point)
            {
                south = Math.Min(south, point.Latitude);
                north = Math.Max(north, point.Latitude);
                // Longitudes are kept as a plain minimum and maximum here, so points on either
                // side of the 180th meridian give a box, and a Center, spanning almost the whole
                // globe. Google Maps picks the narrower span across the meridian.
                west = Math.Min(west, point.Longitude);
                east = Math.Max(east, point.Longitude);
                return this;
            }

            public LatLngBounds Build()
            {
                if (south > north) throw new InvalidOperationException("no included points");
                return new LatLngBounds(new LatLng(south, west), new LatLng(north, east));
            }
        }
    }

    public class BitmapDescriptor
    {
        internal BitmapDescriptor(string file)
        {
            File = file;
        }

        public string File { get; private set; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId)
        {
            return new BitmapDescriptor(AppResources.File(Device.Activity, "drawable", "Drawable", resourceId));
        }
    }

    public class MarkerOptions
    {
        private LatLng position;
        private BitmapDescriptor icon;
        private bool visible = true;

        public MarkerOptions SetPosition(LatLng position)
        {
            this.position = position;
            return this;
        }

        public MarkerOptions InvokeIcon(BitmapDescriptor icon)
        {
            this.icon = icon;
            return this;
        }

        public MarkerOptions Visible(bool visible)
        {
            this.visible = visible;
            return this;
        }

        internal Marker Create()
        {
            return new Marker { Position = position, Icon = icon, Visible = visible };
        }
    }

    public class Marker
    {
        private LatLng position;

        internal Marker() { }

        /// <summary>The marker keeps a copy of the position it is given.</summary>
        public LatLng Position
        {
            get { return position; }
            set { position = new LatLng(value.Latitude, value.Longitude); }
        }

        public string Title { get; set; }
        public string Snippet { get; set; }
        public bool Visible { get; set; }
        public BitmapDescriptor Icon { get; internal set; }

        /// <summary>No one taps a marker on the stand-in phone, so no info window is shown.</summary>
        public bool IsInfoWindowShown { get { return false; } }
    }
}
