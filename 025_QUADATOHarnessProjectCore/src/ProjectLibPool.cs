/*
 * Serves a library pool from a directory of files. Static helpers look up part versions through a
 * library provider. The instance maps GUIDVer identifiers to file paths under the data directory
 * and does the text and file IO on them. The import methods turn external image or 3D files into
 * cached library entities. Every import first checks an import database keyed by source path and
 * last write time; on a miss it runs an importer into a temp file and checks the database again,
 * then builds an entity with a new GUID, hands the temp file to the parts cache provider, records
 * the import and stores the entity in _cachedEntities.
 */
using QUADATO.Harness.Core.Exchange;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.ProjectCore
{
	public partial class ProjectLibPool : LibPoolBase
	{
		/// <summary>
		/// Root directory of the pool: set by the constructor, used to build item paths and list
		/// items, and cleared on Dispose.
		/// </summary>
		private string _dataPath;
		/// <summary>
		/// Set by OnCancel when a Progress_Cancel event arrives during an image import, and reset
		/// to false just before each image import starts.
		/// </summary>
		private bool _cancelled;

		/// <summary>
		/// Retrieves a GUIDVer from a project partNum
		/// </summary>
		/// <param name="partNumber">The partnum to find</param>
		/// <param name="caseSensitive">case sensitive part num search</param>
		/// <param name="cats">The categories to look for the partnum</param>
		/// <param name="skipInvalid">Ignore parts that are Invalid</param>
		/// <returns>The exact part with highest version or empty GV if none found</returns>
		public static GUIDVer GetGVByPartNumberCat(string partNumber, bool caseSensitive, bool skipInvalid, params CategoryType[] cats)
		{
			// Uses the global provider and an empty variant, so no variant clause is added to the
			// query.
			return GetGVByPartNumberCat(LibrarySystem.Provider, partNumber, string.Empty, caseSensitive, skipInvalid, cats);
		}

		public static GUIDVer GetGVByPartNumberCat(string partNumber, string partVariant, bool caseSensitive, bool skipInvalid, params CategoryType[] cats)
		{
			return GetGVByPartNumberCat(LibrarySystem.Provider, partNumber, partVariant, caseSensitive, skipInvalid, cats);
		}

		public static GUIDVer GetGVByPartNumberCat(ILibraryProviderRead libProvider,
			string partNumber, bool caseSensitive, bool skipInvalid, params CategoryType[] cats)
		{
			return GetGVByPartNumberCat(libProvider, partNumber, string.Empty, caseSensitive, skipInvalid, cats);
		}

		public static GUIDVer GetGVByPartNumberCat(ILibraryProviderRead libProvider,
			string partNumber, string partVariant, bool caseSensitive, bool skipInvalid, params CategoryType[] cats)
		{
			// Without a provider there is nothing to query, so an empty GUIDVer is returned
			// instead of throwing.
			if (libProvider == null)
				return GUIDVer.Empty;

			QueryFilter query = new QueryFilter();

			// Each requested category type is marked as selected; with no cats, no selection
			// entries are added.
			query.CatTypeSelection.AddRange(cats.Select(c => new BoolCatTypeEntry(c, true)));

			PropDef pdPartNumber = PropDefArray.Instance[FLEX_PROPERTY.PART_NAME];

			// The part name clause is always added and requires the part name to equal partNumber.
			query.Clauses.Add(new Core.Logic.Clause(pdPartNumber, caseSensitive ? Core.Logic.Comparation.C_EQUAL : Core.Logic.Comparation.C_EQUAL, new Core.Props.ValueHolder(partNumber)));
			// The variant clause is added only for a non-empty variant, so an empty variant
			// matches parts of any variant.
			if (partVariant.IsNotNullOrEmpty())
			{
				PropDef pdPartVariant = PropDefArray.Instance[FLEX_PROPERTY.PART_VARIANT];
				query.Clauses.Add(new Core.Logic.Clause(pdPartVariant, caseSensitive ? Core.Logic.Comparation.C_EQUAL : Core.Logic.Comparation.C_EQUAL, new Core.Props.ValueHolder(partVariant)));
			}

			var result = new Core.Common.CategoryList();
			var gens = new Core.Library.Collections.GenericPartDict();

			// BeginQuery fills result with the matching categories and returns the ID that
			// QueryParts and EndQuery need.
			int libQueryID = libProvider.Queries.BeginQuery(query, result);

			// Every category of the result is queried, so matches in any category of cats are
			// collected.
			foreach (Category cat in result.Values)
			{
				libProvider.Queries.QueryParts(libQueryID, cat, gens);
			}
			// Closes the query once every category has been read into gens.
			libProvider.Queries.EndQuery(libQueryID);

			if (skipInvalid)
			{
				// Keeps only parts that are Valid and have a non-empty GuidVer, then rebuilds gens
				// from them so the search below sees only those.
				var gensValid = gens.Values
					.Where(gp => gp.ValidationState == PartValidationState.Valid && !gp.GuidVer.isEmpty()).ToArray();

				gens = new Core.Library.Collections.GenericPartDict();
				gensValid.ForEach(gens.Add);
			}

			// Picks the largest Version by plain integer comparison, and a tie keeps the earlier
			// part: for versions 2, 5, 5 the first part with 5 wins.
			if (gens.Count > 0)
			{
				GenericPart highest = gens.Iterator.First();
				foreach (var g in gens.Iterator)
				{
					if (g.Version > highest.Version)
						highest = g;
				}

				return highest.GuidVer;
			}

			return new GUIDVer();
		}

	    /// <summary>
	    /// Wraps the highest version's GuidVer, or returns null when no part exists for
	    /// libPartGUID.
	    /// </summary>
	    public static GUIDVerClass GetHighestLibraryPartVersionGuidVer(string libPartGUID)
	    {
	        GenericPart gp = GetHighestLibraryPartVersion(libPartGUID);
	        GUIDVerClass gvi = null;
	        if (gp != null)
	        {
	            gvi = new GUIDVerClass(gp.GuidVer);
	        }
	        return gvi;
	    }

		/// <summary>
		/// The best part is replaced whenever VersionsGreaterOrEqual(current best, candidate) is
		/// false, so the version order comes from VersionPropGenerator rather than integer
		/// comparison; returns null without a provider or parts.
		/// </summary>
		public static GenericPart GetHighestLibraryPartVersion(string libPartGUID)
		{
			GenericPartList highestPartList = new GenericPartList();
            if(LibrarySystem.Provider == null)
                return null;
            
			// GetParts fills the list with every part known for libPartGUID, one per version.
			LibrarySystem.Provider.GetParts(libPartGUID, highestPartList);
			if (highestPartList.Count == 0)
				return null;

			GenericPart highest = highestPartList[0];
			int version = highest.Version;

			foreach (GenericPart generic in highestPartList)
			{
				if (!VersionPropGenerator.VersionsGreaterOrEqual(version, generic.Version))
				{
					highest = generic;
					version = generic.Version;
				}
			}

			return highest;
		}

	    /// <summary>
	    /// Same as GetHighestLibraryPartRevision, with the result wrapped in a GUIDVerClass, or
	    /// null when no part qualifies.
	    /// </summary>
	    public static GUIDVerClass GetHighestLibraryPartRevisionGuidVer(string libPartGUID, int currentVersion)
	    {
	        GenericPart gp = GetHighestLibraryPartRevision(libPartGUID, currentVersion);
	        GUIDVerClass gvi = null;
	        if (gp != null)
	        {
	            gvi = new GUIDVerClass(gp.GuidVer);
	        }
	        return gvi;
	    }

		/// <summary>
		/// The running best starts at currentVersion, and each part passing IsRevisonHigherOrEqual
		/// against it replaces it; if none passes, null is returned even though parts exist.
		/// </summary>
		public static GenericPart GetHighestLibraryPartRevision(string libPartGUID, int currentVersion)
		{
			GenericPartList highestPartList = new GenericPartList();
            if (LibrarySystem.Provider == null)
                return null;
            
			LibrarySystem.Provider.GetParts(libPartGUID, highestPartList);
			if (highestPartList.Count == 0)
				return null;

			var highestRevision = currentVersion;
			GenericPart highestPart = null;

			foreach (GenericPart generic in highestPartList)
			{
				if (VersionPropGenerator.IsRevisonHigherOrEqual(generic.Version, highestRevision))
				{
					highestPart = generic;
					highestRevision = generic.Version;
				}
			}

			return highestPart;
		}

		/// <summary>
		/// Creates the data directory, a parts cache provider over the same directory, and the path
		/// of export.hx inside it.
		/// </summary>
		public ProjectLibPool(string dir)
		{
			_dataPath = dir;
			FlexIOBase.CreateDir(_dataPath);
			_projectLibCacheProvider = new ProjectLibPartsCacheProvider(_dataPath);
			ExpFile = FlexIOBase.BuildPath(_dataPath, "export.hx");
		}

		/// <summary>
		/// The null-conditional call means a cache provider that is already gone does not throw.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_dataPath = null;
				ExpFile = null;
				this._projectLibCacheProvider?.Dispose();
				this._projectLibCacheProvider = null;
			}
			base.Dispose(disposing);
		}

		public string DataPath
		{
			get { return _dataPath; }
		}

		/// <summary>
		/// Item identifiers are full paths, the base identifier joined under _dataPath, so
		/// ItemExists and RemoveItem work on them as file paths.
		/// </summary>
		protected override string GetIdentifier(GUIDVer gv)
		{
			return FlexIOBase.BuildPath(_dataPath, base.GetIdentifier(gv));
		}

		public override bool ItemExists(string itemID)
		{
			return FlexIOBase.FileExists(itemID);
		}

		protected override List<string> GetAllItems()
		{
			// Lists the files matching *.hxlp in the data directory as the pool's items.
			return FlexIOBase.GetFiles(_dataPath, false, "*.hxlp").ToList();
		}

		protected override void RemoveItem(string itemID)
		{
			// Locked files are skipped and delete failures are swallowed, so removing an item does
			// not throw; the file may still be on disk afterwards.
			if (!FlexIOBase.IsLocked(itemID))
			{
				try
				{
					FlexIOBase.DeleteFile(itemID, true);
				}
				catch (Exception)
				{
					//do nothing
				}
			}
		}

		public override string[] ReadAllLines(string itemID)
		{
			// IODirty is set for reads as well as writes.
			IODirty = true;
			string text = FlexIOBase.ReadTextFile(itemID);
			// The text is split on Environment.NewLine with None, so a trailing newline yields a
			// final empty string, and text with other line endings stays one line.
			return text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
		}

		public override void AppendAllText(string itemID, string text)
		{
			IODirty = true;
			FlexIOBase.WriteTextFile(itemID, text, true);
		}

		public override void WriteAllText(string itemID, string text)
		{
			IODirty = true;
			// An existing read-only file is left as it is without an error, while IODirty has
			// already been set.
			if (FlexIOBase.FileExists(itemID) && FlexIOBase.IsReadonly(itemID))
			{
				return;
			}
			FlexIOBase.WriteTextFile(itemID, text, false);
		}

		/// <summary>
		/// Lazily yields one schematic view and one wire-list view, created only when the sequence
		/// is enumerated.
		/// </summary>
		private IEnumerable<View> Create2DViewsForLoop()
		{
			View v = new View(new ViewInfo("2D1", "2D for NB", ViewType.V_2D, ViewDocumentType.Schematic));
			yield return v;

			v = new View(new ViewInfo("2D2", "2D for CD", ViewType.V_2D, ViewDocumentType.WireList));
			yield return v;
		}

		/// <summary>
		/// Builds a ring outline whose centre sits at y = outerRadius - ringWidth/2; for
		/// outerRadius 1 and ringWidth 0.2 the centre is at y 0.9 and the ring spans y -0.1 to 1.9.
		/// </summary>
		private IRenderable CreateLoop2DForNB(float outerRadius, float ringWidth, FlexFill fill, R3DEndPointLib ep1, R3DEndPointLib ep2, Loop loop)
		{
            BaseRenderable_NI loop2DRnds = new BaseRenderable_NI();

			var center = new Point3(0f, outerRadius - 0.5f * ringWidth, 0);

			// Both arcs use the same start angle and point count, so their points line up pair by
			// pair.
			var outArc = Math2D.GeneratePointsOnCircle(center, outerRadius, 4.712389f, 72).ToPoint3List();
			var innArc = Math2D.GeneratePointsOnCircle(center, outerRadius - ringWidth, 4.712389f, 72).ToPoint3List();

			// Replacing the first point so that its x=0 instead of x>0
			outArc.RemoveAt(0);
			// The replacement point lies straight below the centre at the arc's radius, so the arc
			// starts exactly on x = 0.
			outArc.Insert(0, Math2D.GetRelativePoint(center.ToPoint2(), Vector2.NegativeUnitY, outerRadius).ToPoint3());
			// Repeating the first point closes the outer arc.
			outArc.Add(outArc[0]);

			// Replacing the first point so that its x=0 instead of x>0
			innArc.RemoveAt(0);
			innArc.Insert(0, Math2D.GetRelativePoint(center.ToPoint2(), Vector2.NegativeUnitY, outerRadius - ringWidth).ToPoint3());
			innArc.Add(innArc[0]);

			// Reversing the inner arc lets the outline run out along the outer arc and back along
			// the inner one, giving a closed ring and not a shape that crosses itself.
			innArc.Reverse();

			Point3List outline = new Point3List();
			outline.AddRange(outArc);
			outline.AddRange(innArc);

			// Outline width is 1/2000 = 0.0005; the fill is applied only when the passed fill is
			// enabled.
			var poly = new R2DPolygon(outline, 1.0f / 2000.0f, LPattern.Solid, FlexColor.Black);
			poly.DoNotIgnoreZoomable = true;
			if (fill.Enable)
			{
				poly.FillEnable = true;
				poly.Fill = fill;
			}
			loop2DRnds.Add(poly);

			// The zero-size circles with no line pattern mark the points at centre ± outerRadius
			// on Y and are named so they can be found later: top_circle is at y 1.9 and
			// bottom_circle at y -0.1 in the example above.
			R2DCircle topCircle = new R2DCircle(center + (Vector3.UnitY * outerRadius), 0f, 0f, LPattern.None, FlexColor.White);
			topCircle.Name = "top_circle";
			loop2DRnds.Add(topCircle);

			R2DCircle bottomCircle = new R2DCircle(center + (Vector3.NegativeUnitY * outerRadius),
												   0f,
												   0f,
												   LPattern.None, FlexColor.White);
			bottomCircle.Name = "bottom_circle";
			loop2DRnds.Add(bottomCircle);

			// The counts are taken after closing and reversing, so they include the repeated
			// closing point of each arc.
			loop.ArcPoints.OuterArcPointsNB = outArc.Count;
			loop.ArcPoints.InnerArcPointsNB = innArc.Count;

			/* Bring ep1 and ep2 to the center */

			R2DConnectPoint loopEp1 = new R2DConnectPoint(new Point3(-0.000006f, 0, 0), 5f / 1000f, (float)Math.PI, true);
			// R3DID ties each 2D connect point to its 3D end point; the two points sit at x
			// ±0.000006 with directions π and 0, so they face in opposite directions.
			loopEp1.R3DID = ep1.ID;

			loopEp1.Name = ep1.Name;
			loop2DRnds.Add(loopEp1);

			R2DConnectPoint loopEp2 = new R2DConnectPoint(new Point3(0.000006f, 0, 0), 5f / 1000f, 0, true);

			loopEp2.R3DID = ep2.ID;
			loopEp2.Name = ep2.Name;
			loop2DRnds.Add(loopEp2);

			return loop2DRnds;
		}

		/// <summary>
		/// Draws the loop as a single circle centred at y = outerRadius, so it touches the origin,
		/// where both connect points sit.
		/// </summary>
		private IRenderable CreateLoop2DForCD(float outerRadius, float ringWidth, float ratio, R3DEndPointLib ep1, R3DEndPointLib ep2, Loop loop)
		{
            BaseRenderable_NI loop2DRnds = new BaseRenderable_NI();

			var center = new Point3(0, outerRadius, 0);

			// Outline width is 0.00025; DoNotIgnoreZoomable is set as for the polygon in the NB
			// variant.
			R2DCircle outer = new R2DCircle(center, outerRadius, 0.00025f, LPattern.Solid, FlexColor.Black);
			outer.DoNotIgnoreZoomable = true;
			outer.Name = "outline_circle";
			loop2DRnds.Add(outer);

			R2DCircle topCircle = new R2DCircle(center + (Vector3.UnitY * outerRadius), 0f, 0f, LPattern.None, FlexColor.White);
			topCircle.Name = "top_circle";
			loop2DRnds.Add(topCircle);

			R2DCircle bottomCircle = new R2DCircle(center + (Vector3.NegativeUnitY * outerRadius), 0f, 0f,
												   LPattern.None, FlexColor.White);
			bottomCircle.Name = "bottom_circle";
			loop2DRnds.Add(bottomCircle);

			/* Bring ep1 and ep2 to the center */

			R2DConnectPoint ep1Circle = new R2DConnectPoint(new Point3(0, 0, 0), 0.005f, (float)Math.PI, true);

			ep1Circle.R3DID = ep1.ID;

			ep1Circle.Name = ep1.Name;
			loop2DRnds.Add(ep1Circle);

			// Both connect points sit exactly at the origin and differ only in direction, 0
			// against π.
			R2DConnectPoint ep2Circle = new R2DConnectPoint(new Point3(0, 0, 0), 0.005f, 0, true);
			ep2Circle.R3DID = ep2.ID;
			ep2Circle.Name = ep2.Name;
			loop2DRnds.Add(ep2Circle);

			return loop2DRnds;
		}

		/// <summary>
		/// Wraps the root renderable in a scene manager and saves it under viewID into the already
		/// open file handle, using this pool's LibraryProvider.
		/// </summary>
		private void SaveViewGraphics(IRenderable rootRend, int fileHandle, string viewID)
		{
			ControlSceneManager mgr = new ControlSceneManager(rootRend);
			mgr.Save(fileHandle, viewID, true, null, new List<string>(), LibraryProvider);
		}

		private void OnCancel(object sender, EPEventArg e)
		{
			_cancelled = true;
		}

		private bool IsCancelled()
		{
			return _cancelled;
		}

		#region IMPORT

		/// <summary>
		/// Returns the entity of an earlier import of the same file version, or imports the image,
		/// registers a new ImageEntity and returns it; null if the importer fails.
		/// </summary>
		public LibEntity GetImageEntity(string filename)
		{
			Log.WriteVerbose("Libpool : import '{0}'", filename);

			var import = LoadImportDatabase().FileImports;
			// The key is the path plus the last write time, so a file modified since its last
			// import misses the cache and is imported again.
			long lastTime = (new FileInfo(filename)).LastWriteTime.ToFileTime();
			FileImportInfo fii = new FileImportInfo(filename, lastTime);

			if (import.ContainsKey(fii))
			{
				return GetEntity(import[fii], true, false);
			}

			// The cancel handler is registered only for the import and removed in the finally, so
			// it does not stay registered when the importer fails or throws.
			Singleton<EventProvider>.Instance.Register(NamedEvents.Progress_Cancel, OnCancel);

			string tempFile = TempFileManager.CreateTempFile("flp");
			_cancelled = false;

			try
			{
				// A false result from the importer ends the import with null, and nothing is
				// recorded.
				if (!SimpleIoCContainer.GetInstance<ILegacyImageImporter>(null).ImportImage(filename, tempFile))
					return null;
			}
			finally
			{
				Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Progress_Cancel, OnCancel);
			}

			import = LoadImportDatabase().FileImports;
			// The database is reloaded and checked again after the import; on a hit that entity is
			// returned and the temp file is not passed on.
			if (import.ContainsKey(fii))
			{
				return GetEntity(import[fii], true, false);
			}


			// The new GUIDVer gets a freshly generated GUID and a version read from the numeric
			// value of a new PART_GUID property.
			Property propGUID = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.PART_GUID));

			propGUID.ValueString();
			GUIDVer gv = new GUIDVer(GuidUtils.GenerateGUID(), (int)propGUID.ValueHolder.NumVal);

			ImageEntity imageEntity = new ImageEntity();
			imageEntity.GuidVer = gv;
			imageEntity.Created.ValueHolder = new ValueHolder(new FileInfo(filename).CreationTime);
			imageEntity.LastUpdate.ValueHolder = new ValueHolder(new FileInfo(filename).LastWriteTime);
			// Images go into the __import__ category as EXTERNAL, whereas 3D imports use PROJECT.
			imageEntity.Category = new Category("__import__", CategoryType.EXTERNAL);
			imageEntity.PartNames.Add(FlexIOBase.GetFileName(filename), PartnameType.Internal, "*");
			// Records the source path as an Imported from property on the entity.
			imageEntity.Properties.Add(new Property(new PropDef(UNIT_CLASS.NONE, Singleton<LRS>.Instance["Imported_from", "Imported from"], PROP_TYPE.STRING), new ValueHolder(filename)));

			// Hands over the imported file, records the path and time, then caches the entity
			// under its GUIDVer string.
			_projectLibCacheProvider.CreateFileFromImport(tempFile, imageEntity);

			SaveItemToImportList(filename, lastTime, gv);

			_cachedEntities[gv.ToString()] = imageEntity;

			return imageEntity;
		}

		/// <summary>
		/// Uses the default IImport3D importer and binds no events.
		/// </summary>
		public LibEntity Get3DEntity(string importPath, bool nonTrackingImport, out bool cancelled)
		{
			return Get3DEntity(importPath, () => SimpleIoCContainer.GetInstance<IImport3D>(null),
				(importer) => { }, nonTrackingImport, out cancelled);
		}

		/// <summary>
		/// The progress handler is attached only when the importer implements
		/// IImport3DWithProgressEvent; the cancelled flag is not passed back to the caller.
		/// </summary>
		public LibEntity Get3DEntitySilent(string importPath, EventHandler<MultiProgressChangedEventArgs> progressEventsHandler, bool nonTrackingImport)
		{
			bool cancelled;

			Action<IImport3D> bindEvent;
			if (progressEventsHandler != null)
				bindEvent = (importer) =>
				{
					IImport3DWithProgressEvent importer2 = importer as IImport3DWithProgressEvent;
					if (importer2 != null)
						importer2.ProgressMade += progressEventsHandler;
				};
			else
				bindEvent = (importer) => { };

			return Get3DEntity(importPath, () => SimpleIoCContainer.GetInstance<IImport3DWithProgressEvent>(null), bindEvent, nonTrackingImport, out cancelled);
		}

		private LibEntity Get3DEntity(string importPath, Func<IImport3D> importerCreator, Action<IImport3D> eventBinder, bool nonTrackingImport, out bool cancelled)
		{
			Log.WriteVerbose("Libpool : import '{0}'", importPath);
			// The assert only logs; the null check right after returns null anyway.
			Log.Assert(importerCreator != null, "ProjectLibPool.Get3DEntity(string, Func<IImport3D>, Action<IImport3D>, out bool)'s parameter importerCreator");
			cancelled = false;

			if (importerCreator == null)
				return null;

			Dictionary<FileImportInfo, GUIDVer> import = LoadImportDatabase().FileImports;
			long lastTime = (new FileInfo(importPath)).LastWriteTime.ToFileTime();
			FileImportInfo fii = new FileImportInfo(importPath, lastTime);

			if (import.ContainsKey(fii))
			{
				return GetEntity(import[fii], true, false);
			}

			IImport3D importer = importerCreator();
			if (eventBinder != null)
				eventBinder(importer);

			
			IFlexWriter writer = null;
			string lastFileName = null;
			
			SceneNode root1;
			using (LoadingContext modelContext = new LoadingContext("libpool-GetEntity"))
			{
				Style loadStyle = modelContext.StyleCache.FindOrCreateStyle(Core.Settings.Settings.Common.DefaultColor);
				// The callback opens a new temp dat file each time it runs, and writer and
				// lastFileName are captured, so only the last file opened is finalized and passed
				// on; only the first returned root is used.
				root1 = importer.Import3D(new List<string>(importPath.Enumerate()), modelContext, loadStyle, () =>
				{
					lastFileName = TempFileManager.GenerateTempFileName("dat");
					writer = FileManager.OpenUpdate(lastFileName, FlexStreamFileType.Misc, false, 512, true, 500.0f);
					return SceneNodeSerializerFactory.GetIFlexSerializer(writer, "MainStruct");
				}, (ser) => new SceneLoaderFlex(ser, lastFileName, "MainStruct", true), StudioSettings.Instance.PreserveOriginalModel).ToList().FirstOrDefault();
				// The scene node is not kept: its loader and the node are disposed here, and only
				// the written file is used after this.
				if (root1 != null)
				{
					root1.Loader.Dispose();
					(root1).Loader = null;
					root1.Dispose();
				}
			}
			// cancelled comes from the importer's OperationResult, read through an IExchange cast.
			cancelled = (importer as IExchange).OperationResult == Core.Exchange.ExchangeResult.Cancel;

			// The writer is finalized before the file is handed to the cache provider.
			if (writer != null)
				FileManager.FinalizeWriterStream(writer, true);

			
			import = LoadImportDatabase().FileImports;
			if (import.ContainsKey(fii))
			{
				return GetEntity(import[fii], true, false);
			}

			// A null root ends the import with null after the writer has been finalized.
			if (root1 == null)
				return null;

			Property propGUID = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.PART_GUID));

			propGUID.ValueString();
			GUIDVer gv = new GUIDVer(GuidUtils.GenerateGUID(), (int)propGUID.ValueHolder.NumVal);

            Part part3D = new Part();
			part3D.GuidVer = gv;
			part3D.Created.ValueHolder = new ValueHolder(new FileInfo(importPath).CreationTime);
			part3D.LastUpdate.ValueHolder = new ValueHolder(new FileInfo(importPath).LastWriteTime);

			part3D.Category = new Category("__import__", CategoryType.PROJECT);
			part3D.PartNames.Add(FlexIOBase.GetFileName(importPath), PartnameType.Internal, "*");
			// A non-tracking import adds no source property and no import-list entry, so a later
			// import of the same file misses the cache, and IsImportedPartUpToDate reports its
			// GUIDVer as up to date.
			if (!nonTrackingImport)
				part3D.Properties.Add(new Property(new PropDef(UNIT_CLASS.NONE, Singleton<LRS>.Instance["Imported_from", "Imported from"], PROP_TYPE.STRING), new ValueHolder(importPath)));

			_projectLibCacheProvider.CreateFileFromImport(lastFileName, part3D);

			
			if (!nonTrackingImport)
				SaveItemToImportList(importPath, lastTime, gv);

			_cachedEntities[gv.ToString()] = part3D;

			return part3D;
		}


		/// <summary>
		/// Adds the path, time and GUIDVer to the import database and saves the database through
		/// this pool.
		/// </summary>
		private void SaveItemToImportList(string path, long saved, GUIDVer gv)
		{
			var import = LoadImportDatabase();

			import.AddItem(new KeyValuePair<FileImportInfo, GUIDVer>(new FileImportInfo(path, saved), gv));
			import.SaveWith(this);
		}

		/// <summary>
		/// False when the entry for impgv is a new version or its source file was written after the
		/// saved time, for example saved at T and rewritten at T+1; true when the source file is
		/// gone or impgv has no entry.
		/// </summary>
		public bool IsImportedPartUpToDate(GUIDVer impgv)
		{
			Dictionary<FileImportInfo, GUIDVer> imports = LoadImportDatabase().FileImports;

			foreach (KeyValuePair<FileImportInfo, GUIDVer> pair in imports)
			{
				if (impgv == pair.Value)
				{
					if (pair.Key.IsNewVersion())
						return false;

					if (!FlexIOBase.FileExists(pair.Key.Path))
						return true;

					//Return false if the pair was modified later than the date saved originally at the time of import
					if ((new FileInfo(pair.Key.Path)).LastWriteTime.ToFileTime() > pair.Key.Saved)
						return false;

					return true;
				}
			}

			return true;
		}

		#endregion
	}
}
