using Quadato.DorvaLix.Base;
using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel {
    public partial class Properties {
        /// <summary>
        /// Kentabelle "Properties"
        /// Internationale Rahmenformularsprache zum grafischen Verarbeiten von Rahmenfunktionen.
        /// </summary>
        public enum PlotFrame {
            /// <summary>
            /// Position/Groesse des Formular-Ausschnitts
            /// </summary>
            FRAME_POSITIONSIZE = 12002,

            /// <summary>
            /// X-Punktkoordinate
            /// </summary>
            FRAME_EVALUATION_AREA_START_POINT_X = 12003,

            /// <summary>
            /// Y-Punktkoordinate
            /// </summary>
            FRAME_EVALUATION_AREA_START_POINT_Y = 12004,

            /// <summary>
            /// Anzahl der Zeilen
            /// </summary>
            FRAME_NUMBER_OF_ROWS = 12005,

            /// <summary>
            /// Anzahl der Spalten
            /// </summary>
            FRAME_NUMBER_OF_COLUMS = 12006,

            /// <summary>
            /// Anzahl der Plaene
            /// </summary>
            FRAME_NUMBER_OF_LADDERS = 12007,

            /// <summary>
            /// Nummerierungsreihenfolge
            /// </summary>
            FRAME_FORMAT_OF_NUMBERING_POSITION = 12009,

            /// <summary>
            /// Art der Zeilenbuchstabenvergabe
            /// </summary>
            FRAME_ROW_AND_POS_ALPHABETIC_ALLOCATION = 12010,

            /// <summary>
            /// Art der Zeilennummern
            /// </summary>
            FRAME_FORMAT_OF_ROW_NUMBERS = 12011,

            /// <summary>
            /// Zeilenwechselabstand
            /// </summary>
            FRAME_ASYNCHRON_ROWS = 12012,

            /// <summary>
            /// Spaltenwechselabstand
            /// </summary>
            FRAME_ASYNCHRON_POS = 12013,

            /// <summary>
            /// Zeilenbeschreibung / Nummerierung non-logische Seiten
            /// </summary>
            FRAME_ROW_DESC_OF_NON_LOGICAL_PAGES = 12014,

            /// <summary>
            /// Ausrichtung des Rahmenplans
            /// </summary>
            FRAME_PAGE_ORIENTATION = 12016,

            /// <summary>
            /// Start-ID Pfad
            /// </summary>
            FRAME_PATH_STARTID = 12025,

            /// <summary>
            /// Position counterpart of FRAME_PATH_STARTID, following the same path/position pairing
            /// as FRAME_PATH_ALPHASET and FRAME_POS_ALPHASET. It gives the starting value for
            /// position numbering in the frame. The value 12026 is the fixed identifier the host
            /// tool expects, so it must not be renumbered or reused when members are added between
            /// 12025 and 12027. Renaming the member is harmless to stored data, because only the
            /// number is exchanged with the tool.
            /// </summary>
            FRAME_POS_STARTID = 12026,

            /// <summary>
            /// Alphabetische Pfad-Nummerierung
            /// </summary>
            FRAME_PATH_ALPHASET = 12027,

            /// <summary>
            /// Alphabetische Positions-Nummerierung
            /// </summary>
            FRAME_POS_ALPHASET = 12028,

            /// <summary>
            /// Anzahl der Stellen für die Anzeige von Pfad-/ Positionsnummer
            /// </summary>
            FRAME_PATHPOS_MINDIGITS = 12029,

            /// <summary>
            /// Ladder-Zusatz
            /// </summary>
            FRAME_ADD_PAGENAME = 12030,

            /// <summary>
            /// Beschriftungsmuster Leiterblock
            /// </summary>
            FRAME_CONT_LADDER_DESCR = 12031,

            /// <summary>
            /// Pos-Nummerierung
            /// </summary>
            FRAME_DEFAULT_ALPHASET = 12032,

            /// <summary>
            /// Formularplan-Breite  groesser / kleiner gleich
            /// </summary>
            FRAME_AREA_X = 12033,

            /// <summary>
            /// Formularplan-Hoehe groesser / kleiner gleich
            /// </summary>
            FRAME_AREA_Y = 12034,

            /// <summary>
            /// Pfad-Nummerierungsrichtung
            /// </summary>
            FRAME_PATH_REVERSE_NUMBERING = 12035,

            /// <summary>
            /// Position counterpart of FRAME_PATH_REVERSE_NUMBERING. It sets the numbering
            /// direction for positions independently of the path direction, so a frame can number
            /// paths one way and positions the other. Like every member here, it is identified to
            /// the host tool only by its number. Keep 12036 as it is and do not give the same
            /// number to another member, or both names would read and write the same setting.
            /// </summary>
            FRAME_POS_REVERSE_NUMBERING = 12036,

            /// <summary>
            /// Einfuegeanlagenname fuer den Datenaustausch von Grafikobjekten
            /// </summary>
            FRAME_DXF_BLOCKNAME = 12050,

            /// <summary>
            /// Einfuegekoordinaten X zum Datenaustausch von Grafikobjekten
            /// </summary>
            FRAME_DXF_INSERTXCOORD = 12051,

            /// <summary>
            /// Einfuegekoordinaten Y zum Datenaustausch von Grafikobjekten
            /// </summary>
            FRAME_DXF_INSERTYCOORD = 12052,

            /// <summary>
            /// Motorkreis-Offset
            /// </summary>
            FRAME_MOTORSWITCH_OFFSET = 12059,

            /// <summary>
            /// Y-Versatz des Kontaktbildes gegenueber dem Operationsbaustein
            /// </summary>
            FRAME_CONTACTIMAGE_OFFSET = 12060,

            /// <summary>
            /// X-Versatz des Kontaktbildes gegenueber dem Operationsbaustein
            /// </summary>
            FRAME_CONTACTIMAGE_POSTPONEMENT = 12061,

            /// <summary>
            /// Y-Versatz der Kontaktnummern gegenueber dem Kontaktbild
            /// </summary>
            FRAME_AUTOY_OFFSET = 12062,

            /// <summary>
            /// X-Versatz der Kontaktnummern gegenueber dem Kontaktbild
            /// </summary>
            FRAME_AUTOX_OFFSET = 12063,

            /// <summary>
            /// Anzahl Fehlermeldungen
            /// </summary>
            FRAME_ERRORCOUNT = 12099,

            /// <summary>
            /// keine Symboldefinitionen
            /// </summary>
            FRAME_GRAPHICERROR = 12100,

            /// <summary>
            /// gleiche Figuren mit unterschiedlichen Eigenschaften
            /// </summary>
            FRAME_PLACEDPROPERROR = 12101,

            /// <summary>
            /// Pfad- und Positionsnummernkreis
            /// </summary>
            FRAME_PATHSIZE = 12102,

            /// <summary>
            /// Auswertrichtung
            /// </summary>
            FRAME_EVALUATION_DIRECTION = 12103,

            /// <summary>
            /// Suchreichenfolge für DIN-Zeichnungsbetriebsmittelkennzeichen
            /// </summary>
            FRAME_DEVTAGSEARCHDIR_FOR_GOST = 12104,

            /// <summary>
            /// Suche nach Betriebsmittelkennzeichen nur im Kasten
            /// </summary>
            FRAME_DEVTAGSEARCHDIR_BOXESONLY = 12105,

            /// <summary>
            /// fehlerhafte Rahmenplanfunktionen
            /// </summary>
            FRAME_IMPORTERROR = 12200,

            /// <summary>
            /// Rahmenplanfunktionen
            /// </summary>
            FORM_BEHAVIOUR_PROPERTY_VAL_GRAPHIC = 13026,
        }

        /// <summary>
        /// Kentabelle "Properties"
        /// Internationale Stecker-Leistenfunktionssprache
        /// </summary>
        public enum PlugStrip {
            /// <summary>
            /// Betriebsmittelkennzeichen
            /// </summary>
            FUNC_FULLDEVICETAG = 20006,

            /// <summary>
            /// Text
            /// </summary>
            FUNC_TEXT = 20011,

            /// <summary>
            /// Automatiktext
            /// </summary>
            FUNC_TEXT_AUTOMATIC = 20031,

            /// <summary>
            /// Anzahl der Schaltungshalbleiter
            /// </summary>
            PLUGSTRIP_COUNTOFSH = 35200,

            /// <summary>
            /// Seite im Stromlaufplan von:
            /// </summary>
            PLUGSTRIP_DIAGRAMPAGE = 35201,

            /// <summary>
            /// Seite im Verbindungsplan von:
            /// </summary>
            PLUGSTRIP_CONNECTIONDIAGRAMPAGE = 35202,

            /// <summary>
            /// erste Kontaktnummer
            /// </summary>
            PLUGSTRIP_FIRSTCONTACT = 35203,

            /// <summary>
            /// letzte Kontaktnummer
            /// </summary>
            PLUGSTRIP_LASTCONTACT = 35204,

            /// <summary>
            /// Anzahl der Schutzleiter
            /// </summary>
            PLUGSTRIP_COUNTOFPE = 35205,

            /// <summary>
            /// Anzahl der Neutralleiter
            /// </summary>
            PLUGSTRIP_COUNTOFN = 35206,

            /// <summary>
            /// Anzahl der Kontakte
            /// </summary>
            PLUGSTRIP_ITEMCOUNT = 35207,

            /// <summary>
            /// geteilte Potentiale
            /// </summary>
            PLUGSTRIP_COUNTOFCOMMON = 35208,

            /// <summary>
            /// Potentiale in internen Objekten
            /// </summary>
            PLUGSTRIP_COUNTOFINTERNALOBJECTS = 35209,

            /// <summary>
            /// Anzahl beidseits beschalteter Kontakte (Pins)
            /// </summary>
            PLUGSTRIP_COUNTOFPINS = 35210,

            /// <summary>
            /// Anzahl einseits beschalteter Kontakte (Sockets)
            /// </summary>
            PLUGSTRIP_COUNTOFSOCKETS = 35211,

            /// <summary>
            /// Anzahl hoch- und anschlussgekuppelter Kontakte
            /// </summary>
            PLUGSTRIP_COUNTOFJOINED = 35212,
        }

        /// <summary>
        /// Kentabelle "Properties"
        /// Internationale Potentialbestimmungssprache
        /// </summary>
        public enum PotentialDefinition {
            /// <summary>
            /// Stanzung des Symbols
            /// </summary>
            FUNC_GRAVINGTEXT = 20025,

            /// <summary>
            /// Text
            /// </summary>
            FUNC_COMMENT = 20045,

            /// <summary>
            /// Variantname
            /// </summary>
            FUNC_SYMBLIB_NAME = 20111,

            /// <summary>
            /// Symbolname
            /// </summary>
            FUNC_SYMB_NAME = 20112,

            /// <summary>
            /// Symbolvariante
            /// </summary>
            FUNC_SYMB_VARIANT = 20113,

            /// <summary>
            /// Symbolbeschreibung
            /// </summary>
            FUNC_SYMB_DESC = 20114,

            /// <summary>
            /// Symbolnummerierung
            /// </summary>
            FUNC_SYMB_NUMBER = 20168,

            /// <summary>
            /// Blockwert
            /// </summary>
            FUNC_BLOCK_VALUE = 20201,

            /// <summary>
            /// Blockformatkennung
            /// </summary>
            FUNC_BLOCK_FORMAT = 20202,

            /// <summary>
            /// osi
            /// </summary>
            FUNCTION_NETBASEDWIRING_ID = 20218,

            /// <summary>
            /// Stays one number above FUNCTION_NETBASEDWIRING_ID and must keep a value of its own.
            /// Two members with the same value are one value in C#, so Enum.GetName and ToString
            /// would report only one of the two names, and a name read back from a stored setting
            /// would map onto the other member. The number itself is what the host tool reads and
            /// writes, so changing 20219 breaks every setting saved or requested under it, even
            /// though the name stays the same.
            /// </summary>
            FUNCTION_NETBASEDWIRING_IDS = 20219,

            /// <summary>
            /// Potentialsymbol
            /// </summary>
            FUNC_SYMBOL = 20575,

            /// <summary>
            /// Zusatzfeld
            /// </summary>
            FUNC_SUPPLEMENTARYFIELD = 20901,

            /// <summary>
            /// Leitungslaenge
            /// </summary>
            CONNECTION_WIRELENGTH_VALUE = 31000,

            /// <summary>
            /// Leitungslaengeneinheit
            /// </summary>
            CONNECTION_WIRELENGTH_UNIT = 31001,

            /// <summary>
            /// Leiterquerschnitt
            /// </summary>
            CONNECTION_WIRECROSSSECTION = 31002,

            /// <summary>
            /// Leitungslaenge
            /// </summary>
            CONNECTION_WIRELENGTH = 31003,

            /// <summary>
            /// Leitungsnummer
            /// </summary>
            CONNECTION_WIRENUMBER = 31004,

            /// <summary>
            /// Farbe
            /// </summary>
            CONNECTION_ACL_COLOR = 31005,

            /// <summary>
            /// Potentialart
            /// </summary>
            POTENTIAL_TYPE = 31006,

            /// <summary>
            /// Leiterquerschnitt
            /// </summary>
            CONNECTION_WIRECROSSSECTION_WITH_UNIT = 31007,

            /// <summary>
            /// Beschreibung
            /// </summary>
            CONNECTION_DESCRIPTION = 31009,

            /// <summary>
            /// Potentialbezeichnung
            /// </summary>
            CONNECTION_DESIGNATION = 31011,

            /// <summary>
            /// ACL-Stil
            /// </summary>
            CONNECTION_ACL_STYLE = 31015,

            /// <summary>
            /// ACL-Leitungsdicke
            /// </summary>
            CONNECTION_ACL_WIDTH = 31016,

            /// <summary>
            /// ACL-Layer
            /// </summary>
            CONNECTION_ACL_LAYER = 31017,

            /// <summary>
            /// Zeichnungsfaktor
            /// </summary>
            CONNECTION_ACL_FACTOR = 31018,

            /// <summary>
            /// alternativer Leiterquerschnitt
            /// </summary>
            CONNECTION_ALTERNATE_WIRECROSSSECTION = 31025,

            /// <summary>
            /// Kontersource
            /// </summary>
            [Obsolete("This property is for internal use only.")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            CONNECTION_PROP_SOURCE = 31047,

            /// <summary>
            /// Isolierungsart
            /// </summary>
            CONNECTION_WIRETYPE = 31048,

            /// <summary>
            /// Endverschlussart (Source)
            /// </summary>
            CONNECTION_TYPEOFENDSTOP_SOURCE = 31051,

            /// <summary>
            /// Endverschlussart (Destination)
            /// </summary>
            CONNECTION_TYPEOFENDSTOP_DESTINATION = 31052,

            /// <summary>
            /// Endhuelsenquerschnitt (Source)
            /// </summary>
            CONNECTION_SLEEVECROSSSECTION_SOURCE = 31053,

            /// <summary>
            /// Endhuelsenquerschnitt (Destination)
            /// </summary>
            CONNECTION_SLEEVECROSSSECTION_DESTINATION = 31054,

            /// <summary>
            /// Abisolierlaenge (Source)
            /// </summary>
            CONNECTION_STRIPPINGLENGTH_SOURCE = 31055,

            /// <summary>
            /// Abisolierlaenge (Destination)
            /// </summary>
            CONNECTION_STRIPPINGLENGTH_DESIGNATION = 31056,

            /// <summary>
            /// Leiterquerschnitteinheit
            /// </summary>
            CONNECTION_WIRECROSSSECTION_UNIT = 31059,

            /// <summary>
            /// Leitungsnummer
            /// </summary>
            CONNECTION_MLWIRENUMBER = 31061,

            /// <summary>
            /// alternative Leiterquerschnitteinheit
            /// </summary>
            CONNECTION_ALTERNATE_WIRECROSSSECTION_UNIT = 31065,

            /// <summary>
            /// Zusammenfassung
            /// </summary>
            CONNECTION_GROUPING = 31069,

            /// <summary>
            /// Leitungslaengeneinheit
            /// </summary>
            CONNECTION_WIRELENGTH_FULL = 31090,

            /// <summary>
            /// Kontersourcezusatz
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [Obsolete("This property is for internal use only.")]
            CONNECTION_PROP_SOURCE_SUPPLEMENTARY = 31158,

            /// <summary>
            /// Punktname
            /// </summary>
            POTENTIAL_NAME = 33000,

            /// <summary>
            /// Punktebene
            /// </summary>
            POTENTIAL_PARENT = 33001,

            /// <summary>
            /// Potentialwert
            /// </summary>
            POTENTIAL_VALUE = 33003,

            /// <summary>
            /// Frequenz
            /// </summary>
            POTENTIAL_FREQUENCE = 33004,

            /// <summary>
            /// gueltige Potentiale
            /// </summary>
            POTENTIAL_VALID_POTENTIALS = 33005,

            /// <summary>
            /// Signalbezeichnung
            /// </summary>
            POTENTIAL_SIGNAL = 33006,

            /// <summary>
            /// Netz
            /// </summary>
            POTENTIAL_NETNAME = 33007,
        }
    }
}
