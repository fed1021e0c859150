// Stand-in for the outside library Jalterex.Wpf.Localization: the base of the program's
// dictionaries, which its windows' bindings translate through.
using System;

namespace Jalterex.Wpf.Localization
{
    /// <summary>
    /// One language's translations; Current is the one in use.
    /// </summary>
    public abstract class LanguageDictionary
    {
        private static LanguageDictionary _current;

        /// <summary>
        /// Setting it unloads the dictionary that was current and loads the new one.
        /// </summary>
        public static LanguageDictionary Current
        {
            get => _current;
            set
            {
                _current?.OnUnload();
                _current = value;
                _current?.OnLoad();
            }
        }

        public abstract string CultureName { get; }

        public abstract string EnglishName { get; }

        public object Translate(string uid, string vid, object defaultValue)
        {
            return Translate(uid, vid, defaultValue, typeof(object));
        }

        public object Translate(string uid, string vid, object defaultValue, Type type, params object[] parameters)
        {
            return OnTranslate(uid, vid, defaultValue, type, parameters);
        }

        protected abstract void OnLoad();

        protected abstract void OnUnload();

        protected abstract object OnTranslate(string uid, string vid, object fallbackValue, Type type, params object[] parameters);
    }
}
