namespace BRARITIA.bll
{
    public class MyAliClass
    {
        public static void StartUpdate() { }
    }
}
