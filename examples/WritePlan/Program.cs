using System.Globalization;
using RemoveAiSleepers;

namespace WritePlan
{
    public class Program
    {
        // WritePlan FROM TO LAT LON ALT CRUISEALT [FILE]; without FILE nothing is written.
        public static void Main(string[] args)
        {
            AiFlightPlan plan = new AiFlightPlan(args[0], args[1],
                double.Parse(args[2], CultureInfo.InvariantCulture),
                double.Parse(args[3], CultureInfo.InvariantCulture),
                double.Parse(args[4], CultureInfo.InvariantCulture),
                args.Length > 6 ? args[6] : null);
            plan.cruiseAlt = int.Parse(args[5], CultureInfo.InvariantCulture);
            plan.writeDeletionPlanToFile();
        }
    }
}
