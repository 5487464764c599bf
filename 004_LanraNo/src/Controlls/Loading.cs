namespace LanraNo.Controlls
{
    public abstract class Loading
    {
        public static void Start()
        {
        }

        public static void Close()
        {
        }

        public Loading()
        {
        }
    }
}
