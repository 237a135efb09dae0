/*
 * Describes a document attached to a library entry, either embedded as bytes in Data or linked by
 * URL. AttachedDocInfoList is a serialized list of these. Setting Data clears the cached temp
 * path, then either disposes the preview or rebuilds it through LoadPreview. LoadPreview asks
 * PreviewHelper for a thumbnail of the path that PreviewPath supplies. The Url getter and setter
 * pass through an IPathsTranslator only when the current library provider reports
 * PathTranslations. Otherwise they read and write _urlAbsolute unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.MultiLanguage;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Utils;
using SerializedAttribute = QUADATO.Harness.Common.Persistence.SerializedAttribute;
using SerializedClassAttribute = QUADATO.Harness.Common.Persistence.SerializedClassAttribute;
using Color = System.Drawing.Color;

namespace QUADATO.Harness.Core.LibEntities
{
	[SerializedClass("att_doc_info_list")]
	public class AttachedDocInfoList : List<AttachedDocInfo>
	{
		public AttachedDocInfoList() { }

		public AttachedDocInfoList(int capacity): base(capacity) { }

		public AttachedDocInfoList(IEnumerable<AttachedDocInfo> collection): base(collection) { }
	}

	[SerializedClass("att_doc_info")]
	public class AttachedDocInfo : IWithRemovedFields
	{

		[Serialized("id", true)]
		public Guid Id { get; set; }

		[Serialized("islink", true)]
		public bool IsLinked { get; set; }

		[Serialized("ext", true)]
		public string Extension { get; set; }

		[Serialized("description")]
		public string Description { get; set; }

		[Serialized("preview")]
		private Bitmap _preview;

		[Serialized("hasImagePreview")]
		private bool? _hasImagePreview;

		[Serialized("url")]
		private string _urlAbsolute;

		/// <summary>
		/// Cached temp-file path for embedded bytes; the Data setter resets it so the next
		/// PreviewPath call writes a fresh file.
		/// </summary>
		private string _tempPath;
		private byte[] _data;

		private readonly RemovedFieldHandler _removedFieldHandler;


		/// <summary>
		/// Path handed to the thumbnail helper. Linked documents use their URL; embedded ones are
		/// written once to a temporary file named with Extension, and that path is reused on later
		/// calls until Data is set again. Returns null when there are no bytes or the write fails.
		/// </summary>
		private string PreviewPath
		{
			get
			{

				if (IsLinked)
					return UrlAbsolute;

				if (Data == null)
					return null;

				if (_tempPath == null)
				{
					try
					{
						_tempPath = TempFileManager.GenerateTempFileName(Extension);
						File.WriteAllBytes(_tempPath, Data);
					}
					catch (Exception ex)
					{
						Log.Error("Could not write preview file " + _tempPath + ", exception: " + ex.Message);
						return null;
					}
				}

				return _tempPath;
			}
		}

		/// <summary>
		/// Exposes the handler created in the constructor under the IVersionDeserializer interface.
		/// </summary>
		public IVersionDeserializer RemovedFieldHandler
		{
			get
			{
				return _removedFieldHandler;
			}
		}

		public AttachedDocInfo()
		{
			_removedFieldHandler = new RemovedFieldHandler();
			// Registers "hasImagePreview" as a removed field of type bool, the same key
			// _hasImagePreview is serialized under.
			this.AddRemovedField("hasImagePreview", typeof(bool));
		}

		public byte[] Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
				// Without this reset, PreviewPath would keep returning the file holding the
				// previous bytes, so the thumbnail would show old content.
				_tempPath = null;

				if (value == null)
				{
					// Null data disposes and drops any bitmap, then returns before LoadPreview.
					if (_preview != null)
					{
						_preview.Dispose();
						_preview = null;
					}
					return;
				}

				LoadPreview();
			}
		}

		public MultiLangString DescriptionMultiLang { get; set; }

		public string UrlAbsolute
		{
			get
			{
				return _urlAbsolute;
			}
		}
		public string UrlTranslated
		{
			get
			{
				IPathsTranslator pathTranslator;

				ILibraryProviderRead provider = LibrarySystem.Provider;
				// Translation applies only when a provider exists and its flags include
				// PathTranslations; otherwise the stored URL is returned as is.
				if (provider != null && provider.SupportedFeatures.HasFlag(SupportedFeatures.PathTranslations))
				{
					pathTranslator = SimpleIoCContainer.GetInstance<IPathsTranslator>();
					return pathTranslator.HpdPathToP8Path(_urlAbsolute);
				}
				return _urlAbsolute;
			}
		}
		public string Url
		{
			get
			{

				ILibraryProviderRead provider = LibrarySystem.Provider;
				if (provider != null && provider.SupportedFeatures.HasFlag(SupportedFeatures.PathTranslations))
				{
					return UrlTranslated;
				}
				else
					return UrlAbsolute;
			}
			// With translation active, the value is run through P8PathToHpdPath before storing,
			// and the getter converts back with HpdPathToP8Path.
			set
			{
				ILibraryProviderRead provider = LibrarySystem.Provider;

				if (provider != null && provider.SupportedFeatures.HasFlag(SupportedFeatures.PathTranslations))
				{
					IPathsTranslator pathTranslator;


					pathTranslator = SimpleIoCContainer.GetInstance<IPathsTranslator>();
					_urlAbsolute = pathTranslator.P8PathToHpdPath(value);
				}
				else
					_urlAbsolute = value;
			}
		}

		public Bitmap Preview
		{
			get
			{
				// Lazy load: the first read of a missing preview builds it from Data or the URL.
				if (_preview == null)
					LoadPreview();
				return _preview;
			}
			set
			{
				_preview = value;
			}
		}

		private void LoadPreview()
		{
			// An embedded document without bytes has nothing to thumbnail; a linked one goes on
			// and uses its URL.
			if (Data == null && !IsLinked)
				return;

			Bitmap thumb;
			bool load;

			thumb = PreviewHelper.GetFileThumbNail(PreviewPath, out load);

			// When the helper reports load, the thumbnail is kept for any document. Otherwise only
			// embedded documents keep the returned bitmap, so a linked one leaves _preview as it
			// was, and Preview tries again on its next read.
			if (load)
			{
				_preview = thumb;
				return;
			}

			if (!IsLinked)
			{
				_preview = thumb;
			}
		}

		public Bitmap GetToolTipPreview()
		{
			if (_preview == null)
			{
				LoadPreview();
			}
			// If LoadPreview left _preview null, the Preview getter calls LoadPreview once more
			// before returning.
			return Preview;
		}

	}
}
