// Stand-in for Unity's coroutine types: Coroutine, WaitForSeconds, WaitForEndOfFrame, AsyncOperation, WWW.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int frame;
        internal float until;
        internal bool done;
    }

    /// <summary>Waits in scaled time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A level load; progress holds at 0.9 while allowSceneActivation is false.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int level;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    /// <summary>Reads file:// addresses (the query ignored) at once and http:// ones in the background.</summary>
    public class WWW : IDisposable
    {
        Task<string> request;
        string body;
        string failure;

        public WWW(string url)
        {
            if (url.StartsWith("file://"))
            {
                string path = url.Substring("file://".Length);
                int query = path.IndexOf('?');
                if (query >= 0)
                {
                    path = path.Substring(0, query);
                }
                if (File.Exists(path))
                {
                    body = File.ReadAllText(path);
                }
                else
                {
                    failure = "Couldn't open file " + path;
                }
            }
            else
            {
                request = new HttpClient().GetStringAsync(url);
            }
        }

        public bool isDone
        {
            get { return request == null || request.IsCompleted; }
        }

        public string text
        {
            get { Finish(); return body; }
        }

        public string error
        {
            get { Finish(); return failure; }
        }

        void Finish()
        {
            if (request == null)
            {
                return;
            }
            try
            {
                body = request.GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
            request = null;
        }

        /// <summary>
        /// The body is empty, so an http request keeps running, whereas Unity's Dispose aborts a
        /// download that is still in progress.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
