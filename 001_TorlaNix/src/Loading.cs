/*
 * Shows and hides one shared LoadingForm instance; Close only hides it, so Start can show the same
 * form again.
 */
using TorlaNix.Forms;

namespace TorlaNix
{
    public static class Loading
    {
        private static LoadingForm form = new LoadingForm();

        public static void Start()
        {
            form.Show();
        }

        public static void Close()
        {
            form.Hide();
        }
    }
}
