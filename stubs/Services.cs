// Stand-ins for the outside services: the leaderboard (Social.ReportScore), the ad service
// (UnityEngine.Advertisements) and the Android bridge (AndroidJavaClass, AndroidJavaObject).
// None is rebuilt: each prints what it was asked and answers at once.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>
        /// Prints the score and answers success.
        /// </summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("[leaderboard] " + board + " <- " + score);
            callback(true);
        }
    }

    /// <summary>
    /// A Java object on the Android side; each call is printed, and the activity's finish ends the
    /// run.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("[android] " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")");
            if (methodName == "finish")
                Host.quit = true;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(T);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// What IsReady answers: true unless a test turns it off.
        /// </summary>
        public static bool ready = true;

        public static bool IsReady(string placementId = null)
        {
            return ready;
        }

        /// <summary>
        /// A shown ad finishes at once.
        /// </summary>
        public static void Show(string placementId = null, ShowOptions showOptions = null)
        {
            Console.WriteLine("[ad] " + (placementId ?? "video") + (ready ? " shown" : " not ready"));
            if (showOptions != null && showOptions.resultCallback != null)
                showOptions.resultCallback(ready ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
