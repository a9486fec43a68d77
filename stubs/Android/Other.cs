// Android stand-in (stubs/Android): the rest of what the app names of Android, Java and AndroidX.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Stub;
using Android.Views;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Internet = "android.permission.INTERNET";
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
        }
    }

    public static class Resource
    {
        public static class Id
        {
            public const int Home = 16908332;
        }

        public static class Attribute
        {
            public const int StatePressed = 16842919;
        }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public class Process
    {
        public static int MyPid() => Environment.ProcessId;

        /// <summary>Killing the app's own process ends it: its activities are gone and the device stops.</summary>
        public static void KillProcess(int pid)
        {
            if (pid == MyPid()) { Device.Kill(); }
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        /// <summary>The stand-in's ids are the designer's constants; there is nothing to update.</summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android.Animation
{
    /// <summary>Named only so that the namespace exists; the app uses none of it.</summary>
    public class Animator : Java.Lang.Object { }
}

namespace Java.Lang
{
    public class Object { }
}

namespace AndroidX.CardView.Widget
{
    public class CardView : ViewGroup
    {
        public CardView(Context context) : base(context) { }

        public void SetCardBackgroundColor(int color) => SetBackgroundColor(new Android.Graphics.Color(color));
    }
}

namespace AndroidX.Core.App
{
    public class ActivityCompat
    {
        /// <summary>Answers, on the main thread, with each permission as granted or denied.</summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            var results = permissions.Select(p => Content.ContextCompat.CheckSelfPermission(activity, p)).ToArray();
            Device.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, results));
        }
    }
}

namespace AndroidX.Core.Content
{
    /// <summary>What the manifest declares is granted at install, less what a test revoked.</summary>
    public class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission) => Device.Granted(permission) ? Permission.Granted : Permission.Denied;
    }
}

namespace AndroidX.Core.View
{
    /// <summary>Named only so that the namespace exists; the app uses none of it.</summary>
    public class ViewCompat { }
}
