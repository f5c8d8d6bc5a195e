// Stand-in for FalconDemoHelper, the helper class of the Falcon SDK's C# demo (texts for bus values).
namespace EIBA.Interop.Falcon
{
    public class FalconDemoHelper
    {
        public string GetBusPriorityText(Priority prio)
        {
            if (prio == Priority.Normal)
                return "Normal";
            if (prio == Priority.PriorityLow)
                return "Low";
            return "Unknown (" + (int)prio + ")";
        }
    }
}
