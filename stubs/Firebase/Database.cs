// Replacement for the Firebase realtime database client and its server: each database URL is a JSON
// file HOST.json in the folder that the FIREBASE_DATA_DIR environment variable names (default: the
// current folder). Reads give the file's current content; an edit of the file stands for an edit on
// the server's console and raises ValueChanged and ChildChanged on the scheduler that was current when
// the handler was added. No file: reads fault, as with a server that can't be reached.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace Firebase
{
    public sealed class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();

        internal string DatabaseUrl { get; set; }
    }
}

namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        public static void SetEditorDatabaseUrl(this FirebaseApp app, string url) => app.DatabaseUrl = url;
    }
}

namespace Firebase.Database
{
    public sealed class DatabaseError
    {
        public string Message { get; }
    }

    public sealed class ValueChangedEventArgs : EventArgs
    {
        internal ValueChangedEventArgs(DataSnapshot snapshot) { Snapshot = snapshot; }

        public DataSnapshot Snapshot { get; }
        /// <summary>
        /// This is always null here, so handlers never see an error. In Firebase, this property
        /// reports why a listener was cancelled, for example when access is denied.
        /// </summary>
        public DatabaseError DatabaseError => null;
    }

    public sealed class ChildChangedEventArgs : EventArgs
    {
        internal ChildChangedEventArgs(DataSnapshot snapshot) { Snapshot = snapshot; }

        public DataSnapshot Snapshot { get; }
        /// <summary>
        /// As with ValueChanged, this is always null here, unlike Firebase, which reports
        /// cancellations here.
        /// </summary>
        public DatabaseError DatabaseError => null;
    }

    public sealed class FirebaseDatabase
    {
        static readonly Dictionary<string, FirebaseDatabase> instances = new Dictionary<string, FirebaseDatabase>();

        readonly string file;
        readonly List<Listener> listeners = new List<Listener>();
        readonly Dictionary<TaskScheduler, string> watched = new Dictionary<TaskScheduler, string>();

        FirebaseDatabase(string file) { this.file = file; }

        public static FirebaseDatabase DefaultInstance => GetInstance(FirebaseApp.DefaultInstance);

        public static FirebaseDatabase GetInstance(FirebaseApp app)
        {
            string folder = Environment.GetEnvironmentVariable("FIREBASE_DATA_DIR");
            string file = Path.GetFullPath(Path.Combine(string.IsNullOrEmpty(folder) ? "." : folder, Host(app.DatabaseUrl) + ".json"));
            lock (instances)
            {
                if (!instances.TryGetValue(file, out FirebaseDatabase db)) instances[file] = db = new FirebaseDatabase(file);
                return db;
            }
        }

        /// <summary>The URL's host as written (Uri would lower its case).</summary>
        static string Host(string url)
        {
            int start = url.IndexOf("://", StringComparison.Ordinal);
            string rest = start < 0 ? url : url.Substring(start + 3);
            return rest.Split('/')[0];
        }

        public DatabaseReference RootReference => new DatabaseReference(this, "");

        public DatabaseReference GetReference(string path) => new DatabaseReference(this, DatabaseReference.Join("", path));

        string ReadText() => File.Exists(file) ? File.ReadAllText(file) : null;

        internal Task<DataSnapshot> Get(string path)
        {
            string text = ReadText();
            if (text == null) return Task.FromException<DataSnapshot>(new IOException("the database at " + file + " can't be reached"));
            return Task.FromResult(DataSnapshot.At(JsonNode.Parse(text), path));
        }

        internal void Subscribe(DatabaseReference reference, bool value, Delegate handler)
        {
            var listener = new Listener(reference, value, handler, TaskScheduler.Current);
            lock (listeners)
            {
                listeners.Add(listener);
                if (!watched.ContainsKey(listener.Scheduler))
                {
                    watched[listener.Scheduler] = ReadText();
                    Schedule(listener.Scheduler);
                }
            }
            if (value) Run(listener.Scheduler, () =>
            {
                string text = ReadText();
                if (text != null) listener.Raise(new ValueChangedEventArgs(DataSnapshot.At(JsonNode.Parse(text), reference.Path)));
            });
        }

        internal void Unsubscribe(DatabaseReference reference, bool value, Delegate handler)
        {
            lock (listeners)
            {
                int i = listeners.FindIndex(l => l.Path == reference.Path && l.Value == value && Equals(l.Handler, handler));
                if (i >= 0) listeners.RemoveAt(i);
            }
        }

        static void Run(TaskScheduler scheduler, Action action) =>
            Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, scheduler);

        /// <summary>Looks at the file once per turn of the scheduler's loop (every 0.2 s on the thread pool).</summary>
        void Schedule(TaskScheduler scheduler)
        {
            if (scheduler == TaskScheduler.Default) Task.Delay(200).ContinueWith(_ => Poll(scheduler), scheduler);
            else Run(scheduler, () => Poll(scheduler));
        }

        void Poll(TaskScheduler scheduler)
        {
            string text = ReadText(), before;
            List<Listener> current;
            lock (listeners)
            {
                before = watched[scheduler];
                watched[scheduler] = text;
                current = listeners.Where(l => l.Scheduler == scheduler).ToList();
            }
            if (text != before && text != null && before != null)
            {
                JsonNode oldRoot = JsonNode.Parse(before), newRoot = JsonNode.Parse(text);
                foreach (Listener l in current) l.Notify(DataSnapshot.At(oldRoot, l.Path), DataSnapshot.At(newRoot, l.Path));
            }
            Schedule(scheduler);
        }

        sealed class Listener
        {
            public Listener(DatabaseReference reference, bool value, Delegate handler, TaskScheduler scheduler)
            {
                Reference = reference;
                Value = value;
                Handler = handler;
                Scheduler = scheduler;
            }

            public DatabaseReference Reference { get; }
            public string Path => Reference.Path;
            public bool Value { get; }
            public Delegate Handler { get; }
            public TaskScheduler Scheduler { get; }

            public void Notify(DataSnapshot before, DataSnapshot after)
            {
                if (Value)
                {
                    if (before.Json != after.Json) Raise(new ValueChangedEventArgs(after));
                    return;
                }
                foreach (DataSnapshot child in after.Children)
                {
                    DataSnapshot old = before.Child(child.Key);
                    if (old.Exists && old.Json != child.Json) Raise(new ChildChangedEventArgs(child));
                }
            }

            public void Raise(EventArgs args)
            {
                try
                {
                    Handler.DynamicInvoke(Reference, args);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine((e.InnerException ?? e).GetType().Name + ": " + (e.InnerException ?? e).Message);
                }
            }
        }
    }

    public sealed class DatabaseReference
    {
        readonly FirebaseDatabase database;

        internal DatabaseReference(FirebaseDatabase database, string path)
        {
            this.database = database;
            Path = path;
        }

        internal string Path { get; }

        internal static string Join(string path, string child)
        {
            string tail = (child ?? "").Trim('/');
            return path.Length == 0 ? tail : tail.Length == 0 ? path : path + "/" + tail;
        }

        public DatabaseReference Child(string pathString) => new DatabaseReference(database, Join(Path, pathString));

        public Task<DataSnapshot> GetValueAsync() => database.Get(Path);

        public event EventHandler<ValueChangedEventArgs> ValueChanged
        {
            add => database.Subscribe(this, true, value);
            remove => database.Unsubscribe(this, true, value);
        }

        public event EventHandler<ChildChangedEventArgs> ChildChanged
        {
            add => database.Subscribe(this, false, value);
            remove => database.Unsubscribe(this, false, value);
        }
    }

    public sealed class DataSnapshot
    {
        readonly JsonNode node;

        DataSnapshot(string key, JsonNode node)
        {
            Key = key;
            this.node = node;
        }

        internal static DataSnapshot At(JsonNode root, string path) => new DataSnapshot(null, root).Child(path);

        public string Key { get; }

        internal bool Exists => node != null;

        internal string Json => node?.ToJsonString();

        public long ChildrenCount => node is JsonObject o ? o.Count : 0;

        /// <summary>Keys that are 32-bit integers first, in numeric order, then the rest in ordinal order.</summary>
        public IEnumerable<DataSnapshot> Children =>
            node is JsonObject o
                ? o.OrderBy(p => int.TryParse(p.Key, out int n) ? 0 : 1)
                   .ThenBy(p => int.TryParse(p.Key, out int n) ? n : 0)
                   .ThenBy(p => p.Key, StringComparer.Ordinal)
                   .Select(p => new DataSnapshot(p.Key, p.Value))
                   .ToList()
                : Enumerable.Empty<DataSnapshot>();

        public DataSnapshot Child(string path)
        {
            DataSnapshot at = this;
            foreach (string part in (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                at = new DataSnapshot(part, at.node is JsonObject o && o.TryGetPropertyValue(part, out JsonNode child) ? child : null);
            }
            return at;
        }

        /// <summary>
        /// The useExportFormat flag is ignored, so priorities never appear in the result, unlike
        /// Firebase, where true includes them.
        /// </summary>
        public object GetValue(bool useExportFormat) => ValueOf(this);

        static object ValueOf(DataSnapshot s)
        {
            switch (s.node)
            {
                case null:
                    return null;
                case JsonObject _:
                    return s.Children.ToDictionary(c => c.Key, ValueOf);
                case JsonValue v when v.TryGetValue(out string text):
                    return text;
                case JsonValue v when v.TryGetValue(out bool flag):
                    return flag;
                case JsonValue v when v.TryGetValue(out long whole):
                    return whole;
                default:
                    return s.node.GetValue<double>();
            }
        }

        public override string ToString() => "DataSnapshot { key = " + Key + ", value = " + (Json ?? "null") + " }";
    }
}
