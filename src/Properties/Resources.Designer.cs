namespace Poker_Tracker.Properties
{
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("Poker_Tracker.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap gradientBG
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("gradientBG"))); }
        }
    }
}
