using System;

namespace TeldaTec.Logik
{
    /// <summary>
    /// Raised by Positionsdaten and Artikeldaten before and after they load their lists.
    /// </summary>
    public delegate void ProcessStartHandler(object sender, EventArgs e);

    public delegate void ProcessEndHandler(object sender, EventArgs e);
}
