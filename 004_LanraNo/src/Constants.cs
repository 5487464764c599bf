namespace LanraNo
{
    public class Constants
    {
        public Constants()
        {
        }
    }
}
