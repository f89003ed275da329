/*
 * Holds the analytics identity in static fields and a queue of xAPI statements. AddStatement
 * enqueues, and SaveLocal drains the queue into a JSON array file in the persistent data folder,
 * keeping whatever earlier saves wrote.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace TinCanUnity
{
    /// <summary>
    /// The player's analytics identity and the statements waiting to be saved.
    /// </summary>
    public static class LearningAnalytics
    {
        const string LocalFileName = "calvoto-statements.json";

        public static bool isWeakAnonym;
        public static string currentUserGUID;
        public static string currentUserID;
        public static string hashKeyForDeviceID = "calvoto";

        static readonly Queue<Statement> statements = new Queue<Statement>();
        /// <summary>
        /// Null fields are left out of each saved statement, so unset parts such as result or
        /// context do not appear in the file.
        /// </summary>
        static readonly JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

        public static void AddStatement(Statement statement)
        {
            statements.Enqueue(statement);
        }

        /// <summary>
        /// Appends the waiting statements to the JSON array kept in the local file.
        /// </summary>
        public static void SaveLocal()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            string path = Path.Combine(Application.persistentDataPath, LocalFileName);
            JArray saved = new JArray();
            if (File.Exists(path))
            {
                // Dates are read as raw strings, so earlier timestamps are written back unchanged
                // instead of being reparsed and reformatted.
                using (JsonTextReader reader = new JsonTextReader(new StringReader(File.ReadAllText(path))) { DateParseHandling = DateParseHandling.None })
                    saved = JArray.Load(reader);
            }
            // Counted before draining, since the loop below empties the queue.
            int count = statements.Count;
            while (statements.Count > 0)
                saved.Add(JObject.FromObject(statements.Dequeue(), serializer));
            // The whole array is rewritten on each save, so the file holds every statement saved
            // so far.
            File.WriteAllText(path, saved.ToString(Formatting.Indented));
            Debug.Log("Learning analytics: " + count + " statement(s) saved to " + path);
        }
    }
}
