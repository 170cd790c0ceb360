// Stands in for the AForge.NET video capture and motion libraries (AForge.Video,
// AForge.Video.DirectShow, AForge.Vision.Motion), which use DirectShow cameras that don't exist
// here: the device list is always empty, so no camera is found and no frame ever arrives.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame) { Frame = frame; }
        public Bitmap Frame { get; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public interface IVideoSource
    {
        event NewFrameEventHandler NewFrame;
        bool IsRunning { get; }
        void Start();
        void Stop();
    }
}

namespace AForge.Video.DirectShow
{
    using AForge.Video;

    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        internal FilterInfo(string monikerString, string name)
        {
            MonikerString = monikerString;
            Name = name;
        }
        public string Name { get; }
        public string MonikerString { get; }
    }

    /// <summary>The devices of a category: there is no capture device here, so always none.</summary>
    public class FilterInfoCollection : ReadOnlyCollection<FilterInfo>
    {
        public FilterInfoCollection(Guid category) : base(new List<FilterInfo>()) { }
    }

    /// <summary>A camera named by its moniker. None can be opened here, so Start leaves it stopped.</summary>
    public class VideoCaptureDevice : IVideoSource
    {
        public VideoCaptureDevice(string deviceMoniker) { }
        public event NewFrameEventHandler NewFrame;
        public bool IsRunning => false;
        public void Start() { }
        public void Stop() { }
    }
}

namespace AForge.Vision.Motion
{
    /// <summary>Compares each frame with the one before; no frame ever arrives here.</summary>
    public class TwoFramesDifferenceDetector { }

    /// <summary>Marks the moving areas of a frame; no frame ever arrives here.</summary>
    public class MotionAreaHighlighting { }

    public class MotionDetector
    {
        public MotionDetector(TwoFramesDifferenceDetector detector, MotionAreaHighlighting processor) { }
    }
}
