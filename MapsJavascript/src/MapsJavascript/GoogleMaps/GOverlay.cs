/*
 * Generates JavaScript that builds a GMarker for a map overlay, with its options, event listeners
 * and a click-driven info window. create throws unless the overlay is valid and a Marker, and the
 * private overload does the work. It assembles an options object literal, then emits the marker
 * declaration. Next it attaches each stored event handler, and last it picks one info-window
 * behaviour. The icon and custom window are emitted before the marker code refers to their
 * variables.
 */
using System;
using System.Collections;

using Maps;
using Utility;

namespace MapsJavascript.GoogleMaps
{
	/// <summary>
	/// Communicates with GOverlay javascript object.
	/// </summary>
	public class GOverlay : JavascriptObject
	{
		private Maps.Map map;
		private Maps.Overlay overlay;
		
		public GOverlay(Maps.Map map, Maps.Overlay overlay)
		{
			this.map = map;
			this.overlay = overlay;
		}

		public override void create()
		{
			if (overlay.isValid())
			{
				if (overlay is Maps.Marker) create((Marker) overlay);
				else throw new Exception("Couldn't recognize overlay type!");
			}
			else
			{
				throw new Exception("Invalid overlay (is point null?)! " + overlay);
			}
		}
		
		private void create(Marker overlay)
		{
			MarkerOptions opts = overlay.getOpts();
			
			// The leading nullvar entry lets every later option be appended with a comma prefix.
			string options = "{nullvar: null";
			
			if (opts.icon != null)
			{
				GIcon icon = new GIcon(opts.icon);
				
				javascript(icon.ToString());
				
				options += ",icon: " + icon.getName();
				
				// prepare var name to be set to null
				jsnullify(icon.getName());
			}
			
			if (opts.dragCrossMove) options += ", dragCrossMove: true";
			if (opts.title != "") options += ", title: '" + Javascript.escape(opts.title) + "'";
			if (! opts.clickable) options += ", clickable: false";
			if (opts.draggable) options += ", draggable: true";
			if (opts.bouncy) options += ", bouncy: true";
			// A gravity of 1 is left out, while any other value is written as is; for example, 2
			// appends ", bounceGravity: 2".
			if (opts.bounceGravity != 1) options += ", bounceGravity: " + opts.bounceGravity;
			
			options += "}";

			// create
			javascript("var " + getName() + " = new GMarker(" + new GLatLng(overlay.getPoint()) + "," + options + ");\n");

			// add events
			IDictionaryEnumerator e = overlay.getEvents().GetEnumerator();
			while (e.MoveNext())
			{
				// "--self--" placeholders in handler code become this marker's variable name.
				string handler = e.Value.ToString().Replace("--self--", getName());

				javascript("GEvent.addListener(" + getName() + ", '" + e.Key + "', " + handler + ");\n");
			}
		
			// info window
			if (overlay.getCustomInfoWindow() != null)
			{
				// A custom window takes precedence over tabs, and tabs over plain content. Its
				// code is emitted through ToString before the marker refers to its name.
				GOverlay go = new GOverlay(map, overlay.getCustomInfoWindow());
				javascript("" + go);
				
				javascript(getName() + ".customWindow = " + go.getName() + ";");
				javascript("GEvent.addListener(" + getName() + ", 'click', function() {");
				// Each click resets the window to its default state and adds it to the map
				// container.
				javascript(go.getName() + ".state('default');"+map.getContainer()+".addOverlay("+go.getName()+");");
				javascript("});");
			}
			else if (overlay.getInfoWindowTabs().Count > 0)
			{
				// custom event listener to open tabs
				javascript("GEvent.addListener(" + getName() + ", 'click', function() { " + getName() + ".openInfoWindowTabsHtml(" + createTabArray(overlay.getInfoWindowTabs()) + "); });\n");
			}
			else if (overlay.getInfoWindowContent() != null)
			{
				// simple info window
				javascript("GEvent.addListener(" + getName() + ", 'click', function() { " + getName() + ".openInfoWindowHtml('" + Javascript.escape(overlay.getInfoWindowContent().Replace("\n","")) + "'); });");
			}
		}

		protected string createTabArray(ArrayList tabs)
		{
			string code = "new Array(";
			
			bool first = true;
			foreach (InfoWindowTab t in tabs)
			{
				// Commas go only between entries, so an empty list yields "new Array()".
				if (! first) code += ",";
				
				code += new GInfoWindowTab(t);
				first = false;
			}
			
			code += ")";
			
			return code;
		}
	}
}
