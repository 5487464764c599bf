/*
 * Wraps one splash form: Create shows it, Free disposes it and clears the reference, and Assigned
 * reports whether Free has not yet run. Create must come before Free, because Free leaves no form
 * to show.
 */
using TorlaNix.Forms;

namespace TorlaNix
{
    public static class SplashScreen
    {
        private static fSplashScreen Frm = new fSplashScreen();

        public static void Create()
        {
            Frm.Show();
        }

        public static void Free()
        {
            if (Frm != null)
            {
                Frm.Dispose();
                Frm = null;
            }
        }

        public static bool Assigned()
        {
            return Frm != null;
        }
    }
}
