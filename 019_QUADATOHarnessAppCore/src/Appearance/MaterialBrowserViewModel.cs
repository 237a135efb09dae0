/*
 * Material variant of the appearance browser. It reads materials from the library and adds the
 * predefined materials to the Id lookup. It also wraps create, register, update, clone and delete
 * calls. Writes happen only when the provider also implements ILibraryProvider. Each successful
 * write refreshes this browser and announces the change to others.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Library.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.Appearance
{
	public class MaterialBrowserViewModel : AppearanceBrowserViewModel
	{
		/// <summary>
		/// Returns an empty sequence when there is no provider, the provider returns null, or it
		/// throws.
		/// </summary>
		protected override IEnumerable<AppearanceBase> AppearanceBaseItems
		{
			get
			{
				try
				{
					IEnumerable<AppearanceBase> obj = _libraryProvider?.GetAllMaterials();
					return obj ?? Enumerable.Empty<AppearanceBase>();
				}
				catch
				{
				}
				return Enumerable.Empty<AppearanceBase>();
			}
		}

		public MaterialBrowserViewModel(ILibraryProviderRead libraryProvider)
			: base(libraryProvider)
		{
			_placeHolderPreview = Properties.Resources.material;
		}

		/// <summary>
		/// Predefined materials go into the Id lookup with a null list item, so they resolve by Id
		/// but are not listed; their Ids must not repeat library Ids, or Add throws.
		/// </summary>
		protected override void CreateListViewItemsAndImages()
		{
			base.CreateListViewItemsAndImages();
			Material[] predefinedMaterials = Material.GetPredefinedMaterials().ToArray();
			foreach (Material material in predefinedMaterials)
			{
				_guidDict.Add(material.Id, new Tuple<AppearanceBase, ListViewItem>(material, null));
			}
		}

		/// <summary>
		/// Creates an unsaved material with a localized default name; RegisterMaterial must be
		/// called to store it.
		/// </summary>
		public Material CreateNewMaterial()
		{
			return new Material(Singleton<LRS>.Instance["Library", "newMaterial", "newMaterial"]);
		}

		public void RegisterMaterial(Material mat)
		{
			ILibraryProvider providerWrite = ProviderWrite;
			if (providerWrite != null)
			{
				providerWrite.RegisterMaterial(mat);
				Update();
			}
		}

		public void UpdateMaterial(Material mat)
		{
			ILibraryProvider providerWrite = ProviderWrite;
			if (providerWrite != null)
			{
				// The version is raised before the write, so the stored copy carries the new
				// version.
				mat.IncrementVersion();
				providerWrite.UpdateMaterial(mat);
				Update();
			}
		}

		/// <summary>
		/// Returns a copy with a new Id and a localized suffix appended to the name; it is not
		/// registered.
		/// </summary>
		public Material CloneMaterial(Material mat)
		{
			Material material = mat.CloneWithNewGuid();
			material.Name += $" {Singleton<LRS>.Instance["Library", "materialCopy", "materialCopy"]}";
			return material;
		}

		public void DeleteMaterial(Material mat)
		{
			ILibraryProvider providerWrite = ProviderWrite;
			if (providerWrite != null)
			{
				providerWrite.DeleteMaterial(mat);
				Update();
			}
		}
	}
}
