/*
 * Tests AiFlightPlan's deletion-plan writer by writing to a temporary file and checking the lines
 * read back. writePlan does the write and read-back, and positions picks out the WorldPosition
 * lines. The tests cover the reversed route header, the three-position sequence, coordinate
 * formatting and the case with no path.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace RemoveAiSleepers.Tests
{
    public class AiFlightPlanTests
    {
        private static string[] writePlan(double aplat, double aplon, double apalt, int cruiseAlt)
        {
            // GetTempFileName creates the file, so the finally block deletes it even when writing
            // fails.
            string file = Path.GetTempFileName();
            try
            {
                AiFlightPlan plan = new AiFlightPlan("KSEA", "KPDX", aplat, aplon, apalt, file);
                plan.cruiseAlt = cruiseAlt;
                plan.writeDeletionPlanToFile();
                return File.ReadAllLines(file);
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static string[] positions(string[] lines)
        {
            // Trimming drops the indentation, so the tests can compare positions exactly.
            return lines.Where(l => l.Contains("<WorldPosition>")).Select(l => l.Trim()).ToArray();
        }

        [Fact]
        public void WritesDeletionPlanFromToBackToFrom()
        {
            string[] lines = writePlan(47.6062, -122.3321, 1234.7, 5000);

            Assert.Contains("    <Title>KPDX to KSEA</Title>", lines);
            Assert.Contains("    <CruisingAlt>5000</CruisingAlt>", lines);
            Assert.Contains("    <DepartureID>KPDX</DepartureID>", lines);
            Assert.Contains("    <DestinationID>KSEA</DestinationID>", lines);
            // The route goes airport altitude, cruise altitude, then airport altitude again, all
            // at the same coordinates.
            Assert.Equal(new[] {
                "<WorldPosition>N47° 36' 22\",W122° 19' 55\",+001234.00</WorldPosition>",
                "<WorldPosition>N47° 36' 22\",W122° 19' 55\",+005000.00</WorldPosition>",
                "<WorldPosition>N47° 36' 22\",W122° 19' 55\",+001234.00</WorldPosition>" }, positions(lines));
        }

        /// <summary>
        /// For example, 47.6062 gives 0.6062*60 = 36.372, so 36'; then 0.372*60 = 22.32, so 22".
        /// Altitudes truncate toward zero, so -11.6 becomes -000011.00.
        /// </summary>
        [Theory]
        [InlineData(47.6062, -122.3321, 1234.7, "N47° 36' 22\",W122° 19' 55\",+001234.00")]
        [InlineData(-33.8688, 151.2093, 21, "S33° 52' 7\",E151° 12' 33\",+000021.00")]
        [InlineData(0, 0, 0, "N0° 0' 0\",E0° 0' 0\",+000000.00")]
        [InlineData(52.3086, 4.7639, -11.6, "N52° 18' 30\",E4° 45' 50\",-000011.00")]
        public void WritesPositionWithHemispheresTruncationAndPadding(double aplat, double aplon, double apalt, string expected)
        {
            Assert.Equal("<WorldPosition>" + expected + "</WorldPosition>", positions(writePlan(aplat, aplon, apalt, 0))[0]);
        }

        [Fact]
        public void WritesNothingWithoutPath()
        {
            // A snapshot of the working directory shows that a null path creates no file and
            // throws nothing.
            string[] before = Directory.GetFiles(Directory.GetCurrentDirectory());
            AiFlightPlan plan = new AiFlightPlan("KSEA", "KPDX", 47.6062, -122.3321, 1234.7, null);

            Assert.Null(Record.Exception(() => plan.writeDeletionPlanToFile()));
            Assert.Equal(before, Directory.GetFiles(Directory.GetCurrentDirectory()));
        }
    }
}
