/*
 * Shows a splash screen, blocks for five seconds, then starts MainActivity.
 */
using Android.App;
using Android.OS;
using System.Threading;

namespace DuoDictionary_Android
{
    /// <summary>
    /// NoHistory keeps the splash out of the back stack, so Back from MainActivity won't return
    /// here.
    /// </summary>
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Thread.Sleep(5000); // Simulate a long loading process on app startup.
            StartActivity(typeof(MainActivity));
        }
    }
}
