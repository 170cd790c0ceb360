/*
 * Checks the JavaScript written for a single marker: which options appear, how texts are escaped,
 * where an icon is declared and released, and how a marker without a point is handled. Script
 * renders a marker on a fresh map, and Options cuts the options object out of the GMarker call for
 * the point 1, 2.
 */
using System;
using System.Text.RegularExpressions;
using Maps;
using MapsJavascript.GoogleMaps;
using Xunit;

namespace TeldaTec.Tests.Maps
{
    public class MarkerScriptTests
    {
        static string Script(Marker marker)
        {
            return new GOverlay(new Map("map"), marker).ToString();
        }

        static string Options(string script)
        {
            // The lazy match stops at the first "});" and does not cross line breaks, which is
            // enough because the options object is written on one line.
            return Regex.Match(script, @"new GMarker\(new GLatLng\(1, 2\),(\{.*?\})\);").Groups[1].Value;
        }

        [Fact]
        public void DefaultOptionsAreLeftOut()
        {
            Assert.Equal("{nullvar: null}", Options(Script(new Marker("1, 2"))));
        }

        [Fact]
        public void SetOptionsAreWritten()
        {
            MarkerOptions opts = new MarkerOptions();
            opts.dragCrossMove = true;
            opts.title = "Lager";
            opts.clickable = false;
            opts.draggable = true;
            opts.bouncy = true;
            opts.bounceGravity = 2;

            // clickable is written because false differs from its left-out default. These options
            // are separated by a comma and a space, unlike the icon entry.
            Assert.Equal("{nullvar: null, dragCrossMove: true, title: 'Lager', clickable: false, draggable: true, bouncy: true, bounceGravity: 2}",
                Options(Script(new Marker("1, 2", opts))));
        }

        [Fact]
        public void TitleIsEscaped()
        {
            MarkerOptions opts = new MarkerOptions();
            opts.title = "O'Neil \\ \"Nord\"\nHof";

            // Apostrophe, backslash and double quote each gain a backslash, and the line break
            // becomes \n, so the title stays one single-quoted JavaScript string.
            Assert.Equal(@"{nullvar: null, title: 'O\'Neil \\ \""Nord\""\nHof'}", Options(Script(new Marker("1, 2", opts))));
        }

        [Fact]
        public void TabTextsAreEscapedAndContentLosesLineBreaks()
        {
            Marker marker = new Marker("1, 2");
            marker.addInfoWindowTab(new InfoWindowTab("Müller's", "<b>Ring 'A'</b>\n1010 Wien"));

            // Apostrophes in both tab texts are escaped, but a line break in the content is
            // dropped rather than escaped, so the two lines run together.
            Assert.Contains(@"openInfoWindowTabsHtml(new Array(new GInfoWindowTab('Müller\'s', '<b>Ring \'A\'</b>1010 Wien')));", Script(marker));
        }

        [Fact]
        public void IconIsWrittenBeforeTheMarkerThatNamesIt()
        {
            Icon icon = new Icon();
            icon.image = "rot.png";
            MarkerOptions opts = new MarkerOptions();
            opts.icon = icon;

            string script = Script(new Marker("1, 2", opts));
            // The ^ anchors at the very start of the script, so the icon declaration must be the
            // first thing written.
            string iconName = Regex.Match(script, @"^var (\w+) = new GIcon\(G_DEFAULT_ICON\);").Groups[1].Value;

            Assert.NotEqual("", iconName);
            Assert.Contains(iconName + ".image = 'rot.png';var ", script);
            Assert.Equal("{nullvar: null,icon: " + iconName + "}", Options(script));
            Assert.EndsWith("\n" + iconName + " = null;\n", script);
        }

        [Fact]
        public void InvalidOverlayThrowsAndIsLeftOffTheMap()
        {
            // Throws<Exception> passes only for that exact type, not for a subclass. The map-level
            // writer below skips the invalid marker instead of throwing.
            Exception e = Assert.Throws<Exception>(() => Script(new Marker(null)));
            Assert.StartsWith("Invalid overlay (is point null?)!", e.Message);

            Map map = new Map("map");
            map.addOverlay(new Marker(null));
            Assert.DoesNotContain("GMarker", new GMapOverlays(map).ToString());
        }
    }
}
