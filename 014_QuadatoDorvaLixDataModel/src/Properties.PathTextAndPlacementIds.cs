using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel
{
    public partial class Properties
    {
        /// <summary>
        /// Holds the numeric identifier for the functions and article list path text; the number is
        /// the identity, so renumbering breaks any stored or exchanged reference to it.
        /// </summary>
        public enum PathText
        {
            /// <summary>
            /// Funktionen- und Artikelliste
            /// </summary>
            PATHTEXT_FUNCTIONS = 19800,
            
        }

        /// <summary>
        /// Groups article-side piping definition identifiers (22xxx) with connection-level pipeline
        /// attributes (31xxx) and one piping engineering rename setting (33301); the enum name does
        /// not limit the numeric range.
        /// </summary>
        public enum PipingDefinition
        {
            /// <summary>
            /// Werkstoffbezeichnung (PipingDefinition)
            /// </summary>
            ARTICLE_MATERIAL = 22081,

            /// <summary>
            /// Rohrklasse (PipingDefinition)
            /// </summary>
            ARTICLE_PIPECLASS = 22224,

            /// <summary>
            /// Sits between the pipe class (22224) and pressure level (22226) identifiers; the
            /// values are consecutive, so inserting a new member here must not shift any existing
            /// number.
            /// </summary>
            ARTICLE_WIDTHRATING = 22225,

            /// <summary>
            /// Druckstufe (PipingDefinition)
            /// </summary>
            ARTICLE_PRESSURELEVEL = 22226,

            /// <summary>
            /// Norm (PipingDefinition)
            /// </summary>
            ARTICLE_NORM = 22227,

            /// <summary>
            /// Medium (Leitung)
            /// </summary>
            CONNECTION_MEDIUM = 31068,

            /// <summary>
            /// Zustand (Leitung)
            /// </summary>
            CONNECTION_STATE = 31081,

            /// <summary>
            /// Druck (Leitung)
            /// </summary>
            CONNECTION_PRESSURE = 31082,

            /// <summary>
            /// Temperatur (Leitung)
            /// </summary>
            CONNECTION_TEMPERATURE = 31084,

            /// <summary>
            /// Durchfluss (Leitung)
            /// </summary>
            CONNECTION_FLOW = 31085,

            /// <summary>
            /// Technisches Objekt (Leitung)
            /// </summary>
            [Obsolete("This property is for internal use only.")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            CONNECTION_PLAOBJECT = 31156,
            
            /// <summary>
            /// Leitungsbezeichnung (Leitung)
            /// </summary>
            CONNECTION_PIPENAME = 31157,

            /// <summary>
            /// Leitungsumbenennung von Quelle nach Ziel (PipingEngineering)
            /// </summary>
            PIPELINE_CHANGE_SOURCE_TARGET = 33301,
        }

        /// <summary>
        /// PlaceHolder (PlaceHolder.PlaceHolder)
        /// </summary>
        public enum PlaceHolder
        {
            /// <summary>
            /// Name (PlaceHolder)
            /// </summary>
            PLACEHOLDER_NAME = 19300,

            /// <summary>
            /// Letzter verwendeter Wertesatz (PlaceHolder)
            /// </summary>
            PLACEHOLDER_LASTUSEDVALUESET = 19301,

            /// <summary>
            /// Eindeutige ID des Platzhalters (PlaceHolder)
            /// </summary>
            [Obsolete("This property is for internal use only.")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            PLACEHOLDER_UNIQUE_LORDEMEX_ID = 19302,

            /// <summary>
            /// Wertesatz Name (PlaceHolder)
            /// </summary>
            PLACEHOLDER_VALUESET_NAME = 19303,

            /// <summary>
            /// Bemerkung (PlaceHolder)
            /// </summary>
            PLACEHOLDER_DESCRIPTION = 19308,

            /// <summary>
            /// Verwendung in Coginee (PlaceHolder)
            /// </summary>
            PLACEHOLDER_USE_IN_COGINEER = 19314,

            /// <summary>
            /// Löschen nach Verwendung in Coginee (PlaceHolder)
            /// </summary>
            PLACEHOLDER_DELETE_AFTER_USAGE_IN_COGINEER = 19315,
        }

        /// <summary>
        /// Mixes a write-protection flag (3015), revision identifiers (10152 to 10170) and revision
        /// log fields (19030 to 19034); members are matched by value, not by position, so gaps
        /// between ranges must stay.
        /// </summary>
        public enum Placement
        {
            /// <summary>
            /// Schreibschutz bei Automatik
            /// </summary>
            WRITEPROTECTED_AUTOMATIC = 3015,

            /// <summary>
            /// Revision#Revisionskennzeichen
            /// </summary>
            INSTANCE_REVISIONMARKER = 10152,

            /// <summary>
            /// Revision#Revisions-ID
            /// </summary>
            INSTANCE_REVISIONID = 10153,

            /// <summary>
            /// Revision#Revisions-ID (Format 0-9999)
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [Obsolete("This property is for internal use only.")]
            INSTANCE_REVISIONID_NR = 10170,

            /// <summary>
            /// Änderungskennzeichen
            /// </summary>
            INSTANCE_REVISION_LOG_MARKER = 19030,

            /// <summary>
            /// Änderungskennzeichenformat
            /// </summary>
            INSTANCE_REVISION_LOG_MARKER_FORMAT = 19031,

            /// <summary>
            /// Datum
            /// </summary>
            INSTANCE_REVISION_LOG_DATE = 19032,

            /// <summary>
            /// Gezeichnet/geändert
            /// </summary>
            INSTANCE_REVISION_LOG_USER = 19033,

            /// <summary>
            /// Uhrzeit
            /// </summary>
            INSTANCE_REVISION_LOG_TIME = 19034,
        }
    }
}
