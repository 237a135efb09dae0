using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;

namespace QUADATO.Harness.ProjectCore
{
  /// <summary>
  /// Base for a serialized record of one source a derived drawing or report was built from: the
  /// reported object, its parent designer, and the parent's last change time used for up-to-date
  /// checks.
  /// </summary>
  public abstract class BaseDataSource : IDataSource, IWithRemovedFields
  {
      /// <summary>
      /// Kind of the reported object; subclasses pass HarnessOrCableUnit here, with Designer as the
      /// parent kind.
      /// </summary>
      [Serialized("type")]
      protected DerivationSourceDataType _type;

      /// <summary>
      /// Gets or sets the data object source identifier
      /// </summary>
      [Serialized("reportedobjectid")]
      protected string _reportedObjectID;

      /// <summary>
      /// Gets or sets a parent identification
      /// </summary>
      [Serialized("parentid")]
      protected string _parentID;

      /// <summary>
      /// Last change time of the source as captured when the drawing was built; it stays at
      /// DateTime.MinValue unless a subclass or caller sets it.
      /// </summary>
      [Serialized("lastmodifiedsource")]
      protected DateTime _lastModifiedSource;

      /// <summary>
      /// The serialized key keeps this exact spelling, so renaming it would stop older saved data
      /// from mapping to this field.
      /// </summary>
      [Serialized("ElConfig")]
      protected string _elConfigId;
      
      /// <summary>
      /// Gets or sets the name of the data object source
      /// </summary>
      [Serialized("reportedobjectname")]
      protected string _reportedObjectName;

      /// <summary>
      /// Gets or sets the name of the parent
      /// </summary>
      [Serialized("parentName")]
      protected string _parentName;

      /// <summary>
      /// Every constructor chains here, so the removed-field handler always exists before any field
      /// is set or read.
      /// </summary>
      public BaseDataSource()
      {
          // Created before the removed fields are registered, since registration goes through this
          // handler.
          _removedFieldHandler = new RemovedFieldHandler();
          // Registers "parenttype" and "reporter" as removed fields so stored data that still
          // carries them can be read back.
          this.AddRemovedField("parenttype", typeof(DerivationSourceDataType), null, null);
          this.AddRemovedField("reporter", typeof(string), null, null);
      }

      /// <summary>
          /// Data object source ctor
          ///</summary>
          ///<param name="reportedObjectID">Data object source harness work identifier.</param>
          ///<param name="reportedObjectName">Data object source harness work name.</param>
          ///<param name="type">Data source type</param>
        public BaseDataSource(string reportedObjectID, string reportedObjectName,
                        DerivationSourceDataType type)
            : this()
        {
            _reportedObjectID = reportedObjectID;
            _reportedObjectName = reportedObjectName;
            _type = type;
        }

        /// <summary>
        /// Data object source ctor
        ///</summary>
        ///<param name="reportedObjectID">Data object source harness work identifier.</param>
        ///<param name="reportedObjectName">Data object source harness work name.</param>
        ///<param name="type">Data source type</param>
        ///<param name="parentID">The parent identifier</param>
        ///<param name="parentName">The parent name.</param>
        ///<param name="parentType">The parent type.</param>
        private BaseDataSource(string reportedObjectID, string reportedObjectName,
                        DerivationSourceDataType type, string parentID, string parentName,
                        DerivationSourceDataType parentType)
            : this(reportedObjectID, reportedObjectName, type)
        {
            // The parent type argument is accepted but not stored; only the parent ID and name are
            // kept.
            _parentID = parentID;
            _parentName = parentName;
        }

        /// <summary>
        /// Data object source ctor
        ///</summary>
        ///<param name="reportedObjectID">Data object source harness work identifier.</param>
        ///<param name="reportedObjectName">Data object source harness work name.</param>
        ///<param name="type">Data source type</param>
        ///<param name="parentID">The parent identifier</param>
        ///<param name="parentName">The parent name.</param>
        ///<param name="parentType">The parent type.</param>
        public BaseDataSource(string reportedObjectID, string reportedObjectName,
                        DerivationSourceDataType type, string parentID, string parentName,
                        DerivationSourceDataType parentType, string elConfigId)
            : this(reportedObjectID, reportedObjectName, type, parentID, parentName, parentType)
        {
            // Configuration identifier the derived drawing or report was built for.
            _elConfigId = elConfigId;
        }

      public string ReportedObjectID
      {
          get { return _reportedObjectID; }
          set { _reportedObjectID = value; }
      }

      /// <summary>
      /// Gets or sets the name of the data object source
      /// </summary>
      public string ReportedObjectName
      {
        get { return _reportedObjectName; }
        set { _reportedObjectName = value; }
      }

      public string ParentID
      {
        get { return _parentID; }
        set { _parentID = value; }
      }
      /// <summary>
      /// Gets or sets the name of the parent
      /// </summary>
      public string ParentName
      {
        get { return _parentName; }
        set { _parentName = value; }
      }

    /// <summary>
    /// Compared with the parent's current last change time to decide whether a derived object is up
    /// to date.
    /// </summary>
    public DateTime LastModifiedSource
    {
        get { return _lastModifiedSource; }
        set { _lastModifiedSource = value; }
    }

    public string ElConfigId
    {
        get { return _elConfigId; }
        set { _elConfigId = value; }
    }
    /// <summary>
    /// Gets the source type.
    /// </summary>
    /// <value>The type.</value>
    public DerivationSourceDataType SourceType
    {
      get
      {
        return _type;
      }
      set
      {
        _type = value;
      }
    }

    /// <summary>
    /// Readonly and set only in the parameterless constructor, which every other constructor chains
    /// to.
    /// </summary>
    private readonly RemovedFieldHandler _removedFieldHandler;
      public IVersionDeserializer RemovedFieldHandler
      {
          get { return _removedFieldHandler; }
      }
  }
}
