/*
 * Keeps one DocumentHeader in static state, so every caller reads and replaces the same instance
 * through Document.
 */
using TorlaNix.Models;
using System;

namespace TorlaNix.Controlls
{
    [Serializable]
    public static class LoadedDocument 
    {
        private static DocumentHeader _document;
        public static DocumentHeader Document { get { return _document; } set { _document = value; } }
    }
}
