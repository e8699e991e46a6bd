/*
 * Builds a three-waypoint AceXML flight plan between two airport codes and writes it as text lines
 * to a configured path. The constructor fixes the two codes, one shared airport position and the
 * output path. cruiseAlt is a public field set separately before writing. writeDeletionPlanToFile
 * assembles the XML lines and calls getlatLonStr to turn each decimal-degree position into
 * WorldPosition text before writing the file.
 */
using System;
using System.IO;

// Enclosing code in a namespace allows you to 
// provide a packaging structure for your code. 
namespace RemoveAiSleepers
{
    public class AiFlightPlan
    {

        public string aiName;
        /// <summary>
        /// Output path for the plan; when it is null, writeDeletionPlanToFile returns without
        /// writing anything.
        /// </summary>
        private string configFlightPlanFile;
        public string flightPlanFile;

        public string icaoFrom;
        public string icaoTo;

        /// <summary>
        /// The constructor does not set this, so it stays 0 unless assigned before writing; it
        /// fills both CruisingAlt and the altitude of waypoint WP1.
        /// </summary>
        public int cruiseAlt;

        public double aplat;
        public double aplon;

        public double apalt;


        public AiFlightPlan(string icaoFrom, string icaoTo, double aplat, double aplon, double apalt, string configFlightPlanFile)
        {
            this.icaoFrom = icaoFrom;
            this.icaoTo = icaoTo;
            this.aplat = aplat;
            this.aplon = aplon;
            this.apalt = apalt;
            this.configFlightPlanFile = configFlightPlanFile;
        }

        public void writeDeletionPlanToFile()
        {
            // A null path is treated as nothing to write rather than as an error.
            if (configFlightPlanFile == null)
            {
                return;
            }
            // Departure is icaoTo and destination is icaoFrom. All three waypoints share the same
            // lat/lon, and only the middle user waypoint WP1 is placed at cruiseAlt, so the plan
            // climbs and descends over a single point.
            string[] lines = { "<?xml version=\"1.0\" encoding=\"UTF-8\"?>",
                        "<SimBase.Document Type=\"AceXML\" version=\"1,0\">",
                        "<Descr>AceXML Document</Descr>",
                        "<FlightPlan.FlightPlan>",
                        "    <Title>"+icaoTo+" to "+icaoFrom+"</Title>",
                        "    <FPType>IFR</FPType>",
                        "    <CruisingAlt>"+cruiseAlt+"</CruisingAlt>",
                        "    <DepartureID>"+icaoTo+"</DepartureID>",
                        "    <DestinationID>"+icaoFrom+"</DestinationID>",
                        "    <Descr>FireFighterX temp plan</Descr>",
                        "        <ATCWaypoint id=\"" + icaoTo + "\">",
                        "        <ATCWaypointType>Airport</ATCWaypointType>",
                        "        <WorldPosition>" + getlatLonStr(aplat,aplon,apalt) + "</WorldPosition>",
                        "        <ICAO>",
                        "        <ICAOIdent>"+icaoTo+"</ICAOIdent>",
                        "        </ICAO>",
                        "        </ATCWaypoint>",
                        "        <ATCWaypoint id=\"WP1\">",
                        "        <ATCWaypointType>User</ATCWaypointType>",
                        "        <WorldPosition>" + getlatLonStr(aplat, aplon, cruiseAlt) + "</WorldPosition>",
                        "        </ATCWaypoint>",
                        "        <ATCWaypoint id=\"" + icaoFrom + "\">",
                        "        <ATCWaypointType>Airport</ATCWaypointType>",
                        "        <WorldPosition>" + getlatLonStr(aplat, aplon, apalt) + "</WorldPosition>",
                        "        <ICAO>",
                        "        <ICAOIdent>" + icaoFrom + "</ICAOIdent>",
                        "        </ICAO>",
                        "        </ATCWaypoint>",
                        "</FlightPlan.FlightPlan>",
                        "</SimBase.Document>"};

            // A StreamWriter built from a path creates the file or overwrites an existing one; the
            // using block flushes and closes it even if a write throws.
            using (StreamWriter outputFile = new StreamWriter(configFlightPlanFile ))
            {
                foreach (string line in lines)
                    outputFile.WriteLine(line);
            }
        }

        /// <summary>
        /// Builds hemisphere letter, degrees, minutes and seconds for latitude and longitude, then
        /// a signed padded altitude, all joined by commas. For example, lat 47.75, lon -122.5 and
        /// alt 400 give N47° 45' 0", W122° 30' 0", +000400.00.
        /// </summary>
        private string getlatLonStr(double lat, double lon, double alt) 
        {
            String latStr = "";
            String lonStr = "";
            String altStr = "";
            if (lat >= 0)
            {
                latStr = "N";
            }
            else
            {
                latStr = "S";
            }
            double absLat = Math.Abs(lat);
            double latDegs = Math.Truncate(absLat);
            // Minutes and seconds are truncated, not rounded, so any fraction of a second is
            // dropped.
            double latMin = (60 * (absLat - latDegs));
            double latMinTrunc = Math.Truncate(latMin);
            double latSec = Math.Truncate(60 * (latMin - latMinTrunc));

            latStr = (latStr + latDegs)+"° "+ latMinTrunc+"' "+ latSec+"\"";


            if (lon >= 0) {
                lonStr = "E";
            }
            else
            {
                lonStr = "W";
            }
            double absLon = Math.Abs(lon);
            double lonDegs = Math.Truncate(absLon);
            double lonMin = (60 * (absLon - lonDegs));
            double lonMinTrunc = Math.Truncate(lonMin);
            double lonSec = Math.Truncate(60 * (lonMin - lonMinTrunc));

            lonStr = (lonStr + lonDegs) + "° " + lonMinTrunc + "' " + lonSec + "\"";

            // The absolute value keeps the padding loop to digits only; the sign is added
            // separately on return.
            altStr = (Math.Truncate(Math.Abs(alt))+"");
            // Pads the whole-number altitude to six digits, so 1234.7 becomes "001234" and then
            // "+001234.00"; the sign goes in front, so -11.6 gives "-000011.00".
            while (altStr.Length < 6)
            {
               altStr = "0" + altStr;
            }

            altStr = altStr + ".00";

            // The sign comes from the truncated altitude, so -0.4 truncates to zero and gets "+",
            // giving "+000000.00".
            return latStr + "," + lonStr + "," + (Math.Truncate(alt) < 0 ? "-" : "+") + altStr;
        }
    }

}
