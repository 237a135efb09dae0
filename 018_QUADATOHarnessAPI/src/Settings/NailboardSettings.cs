/*
 * Extends the drawing settings for nailboards: it keeps a nailboard-typed reference to the core
 * object and adds two lazily created sections.
 */
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Settings
{
    public class NailboardSettings : DrawingSettings
    {
        private NObjects _Objects;
        private NTexts _Texts;

        /// <summary>
        /// The same core object goes to the base constructor, so the base HpdSettings and this
        /// hidden one refer to one instance. That is why the inherited preview, templates and Reset
        /// act on the nailboard's settings.
        /// </summary>
        internal NailboardSettings(Core.Settings.NailboardSettings settings, FlexBaseOrganizer organizer) : base(settings, organizer)
        {
            HpdSettings = settings;
        }

        /// <summary>
        /// Hides the base property with a nailboard-typed one. Code typed as DrawingSettings still
        /// reaches the base property.
        /// </summary>
        internal new Core.Settings.NailboardSettings HpdSettings { get; }


        /// <summary>
        /// Created on first read with this object, so the section can use the nailboard-typed
        /// HpdSettings.
        /// </summary>
        public NObjects Objects
        {
            get
            {
                if (_Objects == null)
                {
                    _Objects = new NObjects(this);
                }
                return _Objects;
            }
        }

        public NTexts Texts
        {
            get
            {
                if (_Texts == null)
                {
                    _Texts = new NTexts(this);
                }
                return _Texts;
            }
        }
    }

}
