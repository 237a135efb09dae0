/*
 * Models a flat cable as a cable entity with width, height, a fixed-length-only flag and a list of
 * allowed lengths. InitClass marks the cable type as flat and creates the three properties.
 * ImportGenericPart and ExportGenericPart carry those properties to and from a generic part. Save
 * and Load keep the length list in its own serialized chunk after the base data, and GetMaxLength
 * picks the longest entry from that list.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.Managers;
using System.Collections.Generic;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.LibEntities
{
    public class FlatCable : CableBase
    {
        protected Property _width;
        protected Property _height;
        protected ValueHolderList _lengths;
        /// <summary>
        /// Returned by the FixedLengths override and also registered in Properties under
        /// FIXED_LEN_ONLY during InitClass.
        /// </summary>
        protected Property _fixedLenOnly;

        public Property Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public Property Height
        {
            get { return _height; }
            set { _height = value; }
        }
        public override Property FixedLengths
        {
            get { return _fixedLenOnly; }
            set { _fixedLenOnly = value; }
        }
        /// <summary>
        /// There is no setter; Load is the only place that replaces the list object.
        /// </summary>
        public override ValueHolderList Lengths
        {
            get { return _lengths; }
        }

        public FlatCable() : base()
        {
            // Both constructors create an empty list, so Lengths is not null before any Load.
            _lengths = new ValueHolderList();
        }

        public FlatCable(GenericPart p) : base(p)
        {
            _lengths = new ValueHolderList();
        }

        public override CategoryType CategoryType
        {
            get { return CategoryType.FlatCable; }
        }

        protected override void InitClass()
        {
            base.InitClass();
            _cableType.Set(1d, LRS.Instance.GetEnum("Library", Enums.CableType.Flat));
            _width = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.WIDTH), true);
            _height = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.HEIGHT), true);
            // The flag defaults to false and is also stored in the Properties collection, so
            // lookups by FLEX_PROPERTY find the same object as FixedLengths.
            _fixedLenOnly = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.FIXED_LEN_ONLY), new ValueHolder(false)); ;
            Properties[FLEX_PROPERTY.FIXED_LEN_ONLY] = _fixedLenOnly ;
        }

        public override void ImportGenericPart(GenericPart part)
        {
            base.ImportGenericPart(part);
            SetUpProperty(ref _width, FLEX_PROPERTY.WIDTH, part.Properties);
            SetUpProperty(ref _height, FLEX_PROPERTY.HEIGHT, part.Properties);
            SetUpProperty(ref _fixedLenOnly, FLEX_PROPERTY.FIXED_LEN_ONLY, part.Properties);
        }
        public override GenericPart ExportGenericPart()
        {
            GenericPart p = base.ExportGenericPart();
            p.Properties.Add(_width);
            p.Properties.Add(_height);
            p.Properties.Add(_fixedLenOnly);
            return p;
        }

        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);
            // The base FIXED_LENGTH entry is swapped for FIXED_LEN_ONLY, and width and height are
            // added.
            list.Remove(FLEX_PROPERTY.FIXED_LENGTH);
            list.AddRange(new[] { FLEX_PROPERTY.WIDTH, FLEX_PROPERTY.HEIGHT, FLEX_PROPERTY.FIXED_LEN_ONLY });
        }

        public override void FillNeededProperties(List<FLEX_PROPERTY> list)
        {
            base.FillNeededProperties(list);
            // Width and height are required, while the fixed-length-only flag is only supported.
            list.Add(FLEX_PROPERTY.WIDTH);
            list.Add(FLEX_PROPERTY.HEIGHT);
        }
        public override bool Load(int fid, IStorageRead storage, QUADATO.Harness.Core.Library.Interfaces.ILibEntityLoadParameters parameters = null)
        {
            if (Loaded)
                return true;
            base.Load(fid, storage, parameters);

			// With no chunk or an empty one, the length list from the constructor stays.
			var idrbytes = storage != null?storage.StorageGetDataBuffer(fid, "cable_lengths", false):null;
			if (idrbytes != null && idrbytes.Length > 0)
			{
				_lengths =  (ValueHolderList)FileManager.DeserializeObject(idrbytes);
			}

			return true;
        }

        public override void Save(int fid, IStorage storageWrite)
        {
            base.Save(fid, storageWrite);
            var _lengthbytes = FileManager.SerializeObject(_lengths);
			if(storageWrite != null)
				storageWrite.StorageSaveImmediately(fid, "cable_lengths", _lengthbytes);

        }

        public override ValueHolder GetMaxLength()
        {
            // Returns the entry with the largest NumVal, or null for an empty list; the strict >
            // keeps the first of equal maxima, so lengths 2, 5, 5 return the first 5.
            ValueHolder value = null;
            foreach (ValueHolder cL in Lengths)
            {
                if (value == null)
                    value = cL;
                else
                {
                    if (cL.NumVal > value.NumVal)
                        value = cL;
                }
            }
            return value;
        }
    }
}
