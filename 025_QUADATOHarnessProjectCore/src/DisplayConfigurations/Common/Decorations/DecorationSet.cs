/*
 * Holds the serializable, ordered list of decorations for one settings item, together with the UVP
 * context type the decorations apply to. Each decoration keeps a reference back to its set. Clone
 * and AfterDeserialize both rebuild that link, so copied or loaded decorations point at the set
 * that now contains them.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System;
using System.Collections;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations
{
    [SerializedClass( "nbDecorationSet" )]
    public class DecorationSet : ICloneable, IEnumerable<Decoration>, ICustomSerializable
    {
        [NonSerialized]
        protected Type _uvpContextType;
        /// <summary>
        /// Of the three fields, only this list carries the Serialized attribute, under the name
        /// "decorators". The context type and the parent item are marked NonSerialized.
        /// </summary>
        [Serialized( "decorators" )]
        protected DecorationList _decorations;
        [NonSerialized]
        protected DisplayConfigurationSettingsItem _parentItem;
        /// <summary>
        /// Constructor
        /// </summary>
        public DecorationSet()
        {
            _decorations = new DecorationList();
        }
        public DecorationSet( Type uvpContextType )
        {
            _decorations = new DecorationList();
            _uvpContextType = uvpContextType;
        }

        /// <summary>
        /// Gives an empty list when no context type is set, and also when UvpClassInfo finds no
        /// class for the type. Otherwise the list holds exactly one entry, the UVP class name of
        /// that type.
        /// </summary>
        public IEnumerable<string> GetUvpContext()
        {
            List<string> ctx = new List<string>();
            if( UvpContextType == null )
            {
                return ctx;
            }
            var uvpClass = UvpClassInfo.GetClassByType( _uvpContextType );
            if( uvpClass != null )
            {
                ctx.Add( uvpClass.Name );
            }
            return ctx;
        }

        /// <summary>
        /// UVPClassName
        /// </summary>
        public Type UvpContextType
        {
            get { return _uvpContextType; }
            set { _uvpContextType = value; }
        }

        public DecorationList Decorations
        {
            get { return _decorations; }
        }
        public DisplayConfigurationSettingsItem ParentItem
        {
            get { return _parentItem; }
            set { _parentItem = value; }
        }
        /// <summary>
        /// Clone DecorationStyle
        /// </summary>
        public object Clone()
        {
            // Deep copy. Each decoration is cloned and pointed at the new set before it is added,
            // and the context type is copied over. The new set starts with no parent item.
            DecorationSet decoStyle = new DecorationSet();
            foreach( Decoration deco in _decorations )
            {
                Decoration decoStlyleDeco = (Decoration)deco.Clone();
                decoStlyleDeco.DecorationSet = decoStyle;
                decoStyle.Decorations.Add( decoStlyleDeco );
            }
            decoStyle._uvpContextType = _uvpContextType;
            return decoStyle;
         }
        public IEnumerator<Decoration> GetEnumerator()
        {
            
            return _decorations.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void BeforeSerialize()
        {
        }

        public void AfterSerialize()
        {
        }

        public void BeforeDeserialize()
        {
        }

        /// <summary>
        /// Points each loaded decoration back at this set, the same link Clone sets on copied
        /// decorations.
        /// </summary>
        public void AfterDeserialize()
        {
            foreach( Decoration decoration in Decorations)
                decoration.DecorationSet = this;
        }

        /// <summary>
        /// Returns true for every field name, so no field is filtered out here.
        /// </summary>
        public bool ShouldSerialize( String fieldName )
        {
            return true;
        }

        [SerializedClass( "nbDecs" )]
        public class DecorationList : List<Decoration> { };
    }
}
