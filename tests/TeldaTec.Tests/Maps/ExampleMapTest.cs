/*
 * Builds a map with one marker, an icon and an info window tab, then compares the whole generated
 * JavaScript with the expected text. GMap2 writes the map setup and the marker manager, then the
 * overlay code. Renumber first replaces the counter suffixes in variable names, which depend on
 * how many objects were named before, so the expected text can use fixed numbers.
 */
using System.Collections;
using System.Text.RegularExpressions;
using Maps;
using MapsJavascript.GoogleMaps;
using Xunit;

namespace TeldaTec.Tests.Maps
{
    public class ExampleMapTest
    {
        // The README example: a map with a marker that has an icon and an info window tab.
        [Fact]
        public void ExampleMapWritesItsScript()
        {
            Icon icon = new Icon();
            icon.image = "img/lager.png";
            icon.iconSize = "20, 34";

            MarkerOptions opts = new MarkerOptions();
            opts.icon = icon;
            opts.title = "Lager Wien";

            Marker marker = new Marker("48.2082, 16.3738", opts);
            marker.addInfoWindowTab(new InfoWindowTab("Adresse", "Ringstraße 1<br/>1010 Wien"));

            Map map = new Map("map");
            map.addOverlay(marker);

            GMap2 script = new GMap2(map);
            string printed = script.globalVariables() + "\n" + script + "\n";

            // The icon is declared on the same line as the marker that uses it and set to null
            // once the marker is created. The two empty strings at the end produce a trailing
            // blank line, because the printed script ends with its own newline and the test
            // appends one more.
            Assert.Equal(string.Join("\n",
                "var map;",
                "if(GBrowserIsCompatible()) {",
                "var defaultCenter = new GLatLng(40.0, -100.0);",
                "var defaultZoom = 4;",
                "if(!map) {",
                "var opts = {nullvar: null",
                ", mapTypes: G_DEFAULT_MAP_TYPES",
                "};",
                "map = new GMap2($('map'), opts);",
                "}",
                "map.setCenter(defaultCenter, defaultZoom);",
                "var gmapoverlays_1 = new markerManager(map);",
                "map.markerMgr = gmapoverlays_1;",
                "GEvent.addListener(map, 'moveend', gmapoverlays_1.onMoveEnd.bind(gmapoverlays_1));",
                "GEvent.addListener(map, 'zoomend', gmapoverlays_1.onZoomEnd.bind(gmapoverlays_1));",
                "if(GBrowserIsCompatible()) {/*\tBegin code to populate map */",
                "map.markerMgr.clearOverlays();",
                "var gicon_2 = new GIcon(G_DEFAULT_ICON);gicon_2.iconSize = new GSize(20, 34);gicon_2.image = 'img/lager.png';"
                    + "var goverlay_3 = new GMarker(new GLatLng(48.2082, 16.3738),{nullvar: null,icon: gicon_2, title: 'Lager Wien'});",
                "GEvent.addListener(goverlay_3, 'click', function() { goverlay_3.openInfoWindowTabsHtml(new Array(new GInfoWindowTab('Adresse', 'Ringstraße 1<br/>1010 Wien'))); });",
                "gicon_2 = null;",
                "map.markerMgr.addMarker(goverlay_3);",
                "map.markerMgr.resetView();",
                "map.markerMgr.refresh();",
                "/*\tEnd code to populate map */",
                "}",
                "}",
                "", ""), Renumber(printed));
        }

        // Variable names are numbered in the order the objects are named, so they are renumbered
        // from 1 as in a program that writes only this map.
        static string Renumber(string script)
        {
            // Remembers each full name in order of first appearance. One list serves all three
            // prefixes, so the numbering runs across them.
            ArrayList seen = new ArrayList();
            // Worked: gmapoverlays_17, gicon_18 and goverlay_19 become _1, _2 and _3 in order of
            // appearance, and repeats reuse their number; \b stops longer identifiers from
            // matching.
            return Regex.Replace(script, @"\b(gmapoverlays|gicon|goverlay)_\d+\b", m =>
            {
                if (!seen.Contains(m.Value)) seen.Add(m.Value);
                return m.Groups[1].Value + "_" + (seen.IndexOf(m.Value) + 1);
            });
        }
    }
}
