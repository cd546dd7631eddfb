using Android.Content.Res;

namespace dc5Droid
{
    internal static class Program
    {
        static void Main()
        {
            using (var game = new dc5Android(new AssetManager()))
                game.Run();
        }
    }
}
