/*
 * Stores ReactiveUI's suspended application state in one JSON file. Each call does its work at
 * once and returns a completed single-value observable.
 */
using System;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;
using Newtonsoft.Json;
using ReactiveUI;

namespace Formaty2.App.Services.Persistance
{
    /// <summary>
    /// Keeps the application state in a JSON file (type names included, so it loads back as the
    /// same view model type).
    /// </summary>
    public class JsonSuspensionDriver : ISuspensionDriver
    {
        private readonly string _file;
        /// <summary>
        /// TypeNameHandling.All writes a $type for every object, which LoadState needs to rebuild
        /// the concrete types.
        /// </summary>
        private readonly JsonSerializerSettings _settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All
        };

        public JsonSuspensionDriver(string file)
        {
            _file = file;
        }

        public IObservable<Unit> InvalidateState()
        {
            // A missing file is not an error here.
            if (File.Exists(_file))
            {
                File.Delete(_file);
            }
            return Observable.Return(Unit.Default);
        }

        public IObservable<object> LoadState()
        {
            // Reading happens when LoadState is called, so a missing file throws here rather than
            // through the observable.
            var lines = File.ReadAllText(_file);
            var state = JsonConvert.DeserializeObject<object>(lines, _settings);
            return Observable.Return(state);
        }

        public IObservable<Unit> SaveState(object state)
        {
            var lines = JsonConvert.SerializeObject(state, _settings);
            File.WriteAllText(_file, lines);
            return Observable.Return(Unit.Default);
        }
    }
}
