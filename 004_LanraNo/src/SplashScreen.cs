using LanraNo.Forms;

namespace LanraNo
{
    public abstract class SplashScreen
    {
        public static void Create()
        {
        }

        public static void Free()
        {
        }

        public SplashScreen()
        {
        }
    }
}
