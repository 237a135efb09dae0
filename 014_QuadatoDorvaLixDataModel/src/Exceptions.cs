using System;
using System.Linq;
using Quadato.DorvaLix.Base;


namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Data model exception.
    /// </summary>
    public class DataModelException : BaseException
    {
        /// <summary>
        /// Creates a new instance of DataModelException with custom message.
        /// </summary>
        /// <param name="txt">custom message</param> 
        public DataModelException(string txt) : base(txt, MessageLevel.Error)
        {
        }

        /// <summary>
        /// Creates a new instance of DataModelException with default message.
        /// </summary>
        public DataModelException() : base("", MessageLevel.Error)
        {
        }
    }

    /// <summary>
    /// Internal query exception.
    /// </summary>
    public class InternalQueryException : DataModelException
    {
        /// <summary>
        /// Creates an instance of this exception with custom message.
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public InternalQueryException(string txt) : base(txt)
        {
        }

        /// <summary>
        /// Creates a new instance of InternalQueryException with default message.
        /// </summary>
        public InternalQueryException() : base()
        {
        }
    }
    /// <summary>
    /// This exception is thrown whenever an invalid argument is passed to a method.
    /// </summary>	
    public class InvalidArgumentException : System.ArgumentException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public InvalidArgumentException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of InvalidArgumentException with default message.
        /// </summary>
        public InvalidArgumentException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever an invalid handle is passed to a constructor or method.
    /// </summary>	
    public class InvalidHandleException : InvalidArgumentException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public InvalidHandleException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of InvalidHandleException with default message.
        /// </summary>
        public InvalidHandleException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever an invalid time value is passed to a constructor or method.
    /// </summary>	
    public class InvalidTimeValueException : InvalidArgumentException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public InvalidTimeValueException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of InvalidTimeValueException with default message.
        /// </summary>
        public InvalidTimeValueException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever a method requests an non-existing propety.
    /// </summary>	
    public class PropertyNotFoundException : InvalidArgumentException
    {
         /// <summary>
        /// Creates an instance of data model exception with custom message.
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public PropertyNotFoundException(string txt) : base(txt)
        {
        }
        /// <summary>
        /// Creates a new instance of PropertyNotFoundException with default message.
        /// </summary>
        public PropertyNotFoundException() : base()
        {
        }

    }
	
	
    /// <summary>
    /// This exception is thrown whenever a method is trying to add a property which already exists.
    /// </summary>	
    public class PropertyAlreadyExistsException : InvalidArgumentException
    {
         /// <summary>
        /// Creates an instance of data model exception with custom message.
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public PropertyAlreadyExistsException(string txt) : base(txt)
        {
        }
        /// <summary>
        /// Creates a new instance of PropertyAlreadyExistsException with default message.
        /// </summary>
        public PropertyAlreadyExistsException() : base()
        {
        }

    }
	
	
    /// <summary>
    /// This exception is thrown whenever some manipulations 
    /// (for example Read, Write, etc.) is trying to be executed with wrong index.
    /// </summary>	
    public class InvalidIndexException : InvalidArgumentException
    {
         /// <summary>
        /// Creates an instance of data model exception with custom message.
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public InvalidIndexException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of InvalidIndexException with the default message.
        /// </summary>
        public InvalidIndexException() : base("Invalid index property.")
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever requested symbol is not available.
    /// </summary>	
    public class SymbolNotFoundException : InvalidArgumentException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.     
        /// </summary>
        /// <param name="symbolName">symbolName value. The symbol name always has the length of 4 characters.</param>
        public SymbolNotFoundException(string symbolName) : base(String.Format("Symbol \"{0}\" was not found.", symbolName))
        {
        }

        /// <summary>
        /// Creates a new instance of SymbolNotFoundException with the default message.
        /// </summary>
        public SymbolNotFoundException() : base()
        {
        }
	}
	
	
    /// <summary>
    /// This exception is thrown whenever user tries to open symbol library that does not exist.
    /// </summary>	
    public class SymbolLibraryOpeningFailedException : InvalidArgumentException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.     
        /// </summary>
        /// <param name="symbolLibName">the path to library which cannot be opened.</param>
        public SymbolLibraryOpeningFailedException(string symbolLibName) : base(String.Format("Unable to open symbol library: \"{0}\"", symbolLibName))
        {
        }

        /// <summary>
        /// Creates a new instance of SymbolLibraryOpeningFailedException with the default message.
        /// </summary>
        public SymbolLibraryOpeningFailedException() : base()
        {
        }
	}
	
	
    /// <summary>
    /// This exception is thrown whenever requested symbol variant is not available.
    /// </summary>	
    public class SymbolVariantNotFoundException : InvalidArgumentException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.     
        /// </summary>
        /// <param name="variant">variant value</param>
        public SymbolVariantNotFoundException(int variant) : base(String.Format("Symbol variant {0} was not found.", variant))
        {

        }

        /// <summary>
        /// Creates a new instance of SymbolVariantNotFoundException with the default message.
        /// </summary>
        public SymbolVariantNotFoundException() : base()
        {
        }

	}
	
	
    /// <summary>
    /// This exception is thrown whenever requested macro variant is not available.
    /// </summary>	
    public class MacroVariantNotFoundException : InvalidArgumentException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="variant">variant value</param> 
        public MacroVariantNotFoundException(int variant) : base(String.Format("Macro variant {0} was not found.", variant))
        {

        }

        /// <summary>
        /// Creates a new instance of MacroVariantNotFoundException with the default message.
        /// </summary>
        public MacroVariantNotFoundException() : base()
        {
        }
	}
	
	
    /// <summary>
	/// This exception is thrown whenever not enough terminals are passed 
	/// as a parameter or not enough slots or venues are available to create a link.
	/// </summary>	
	public class InsufficientElementsCountException : InvalidArgumentException
	{
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public InsufficientElementsCountException(string txt) : base(txt)
		{
		}
        
        /// <summary>
        /// Creates a new instance of InsufficientElementsCountException with default message.
        /// </summary>
        public InsufficientElementsCountException() : base()
		{
		}
	}
	
	
    /// <summary>
    /// This exception is thrown whenever method is trying to get an element from wrong page.
    /// </summary>	
    public class ElementFromWrongPageException : InvalidArgumentException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public ElementFromWrongPageException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of ElementFromWrongPageException with default message.
        /// </summary>
        public ElementFromWrongPageException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever propertyvalue is empty, but should contain reasonable value.
    /// </summary>	
    public class EmptyPropertyException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public EmptyPropertyException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of EmptyPropertyException with default message.
        /// </summary>
        public EmptyPropertyException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever method is trying to create a new object that already exists.
    /// </summary>	
    public class ObjectCreationException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public ObjectCreationException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of ObjectCreationException with default message.
        /// </summary>
        public ObjectCreationException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown when some operations are forbidden.
    /// For example, overwriting the property "Length" of a cable is not allowed.
    /// </summary>	
    public class ForbiddenOperationException : System.InvalidOperationException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public ForbiddenOperationException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of ForbiddenOperationException
        /// (property value is not allowed to overwrite)
        /// with default message.		
        /// </summary>
        /// <param name="functionType">function type</param>        
        /// <param name="objectType">object type</param>
        public ForbiddenOperationException(Type functionType, Type objectType) 
            : base(String.Format("You may not create a 'Function' of type '{0}' on an Object of type '{1}'.", 
                functionType.FullName, objectType.FullName))
        {
        }

        /// <summary>
        /// Creates a new instance of ForbiddenOperationException
        /// (object description is not allowed to create)
        /// with default message.		
        /// </summary>
        /// <param name="className">class name</param>        
        /// <param name="functionName">function name</param>
        public ForbiddenOperationException(Type className, string functionName) 
            : base(String.Format("You may not create an instance of class '{0}', use object descriptor '{1}' instead.", className.FullName, functionName))
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown when an object creation conflicts with an already existing object.
    /// E.g. creating terminal with already existing CC desniation point
    /// </summary>	
    public class NameConflictException : ObjectCreationException
    {
        /// <summary>
        /// Holds the raw name passed in, so callers can read it without parsing the message.
        /// </summary>
        string _strName;
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="name">custom exception message</param>
        public NameConflictException(string name) 
            : base(String.Format("An object with the name '{0}' already exists.", name))
        {
            // The message already contains the name. The field keeps it separately so Name can
            // return it.
            _strName = name;
        }
        
        /// <summary>
        /// Creates a new instance of NameConflictException with default message.
        /// </summary>
        public NameConflictException() : base()
        {
            // With the parameterless constructor, Name returns null.
            _strName = null;
        }
		
        /// <summary>
        /// Read-only property.
        /// </summary>
        /// <value>	    
        /// Retrieves the name of the object that conflicted
        /// </value>
        public string Name
        {
            // Returns null when the exception was built without a name.
            get
            {
                return _strName;
            }
        }    
    }
	
	
    /// <summary>
    /// This exception is thrown when an object creation is not possible
    /// because the page name is not correct or not unambiguous.
    /// </summary>	
    public partial class InvalidPageNameException : InvalidArgumentException
    {
        /// <summary>
        /// Holds the name the caller passed. The message itself stays fixed and never includes this
        /// name.
        /// </summary>
        string _strName;

        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="name">custom exception message</param>
        public InvalidPageNameException(string name) 
            : base("Page name does not exist or is not unambiguous.")
        {
            // The message ignores the argument. Only the Name property exposes it.
            _strName = name;
        }
        
        /// <summary>
        /// Creates a new instance of InvalidPageNameException with the default message.
        /// </summary>
        public InvalidPageNameException() : base()
        {
            // With the parameterless constructor, Name returns null.
            _strName = null;
        }
		
        /// <summary>
        /// Read-only property.
        /// </summary>
        /// <value>	    
        /// Retrieves the name of the object that conflicted
        /// </value>
        public string Name
        {
            // Returns null when the exception was built without a name.
            get
            {
                return _strName;
            }
        }
    }

    /// <summary>
    /// Page-name failure raised for an empty name. It carries the native property list and database
    /// id of the name that failed.
    /// </summary>
    public class InvalidPageNameException_EmptyName : InvalidPageNameException
    {
        /// <summary>
        /// jalteviaName must point to a live native property list while the base constructor runs.
        /// </summary>
        unsafe internal InvalidPageNameException_EmptyName(EPropertyList* jalteviaName, ushort dbID)
            : base("Page name does not exist or is not unambiguous.", jalteviaName, dbID)
        {
        }
    }

    /// <summary>
    /// Page-name failure that reports which part of the name is malformed, through InvalidProperty
    /// and ErrorDetails.
    /// </summary>
    public class InvalidPageNameException_IncorrectParts : InvalidPageNameException
    {
        /// <summary>
        /// Raw property id, wrapped in an AnyPropertyId each time InvalidProperty is read.
        /// </summary>
        private ushort _propID;
        private string _strErrorDetails;

        /// <summary>
        /// Retrieves the name of the page property that is incorrectly formatted.
        /// </summary>
        /// <value>
        /// The name which caused the InvalidPageNameException
        /// </value>
        public AnyPropertyId InvalidProperty
        {
            get 
            { 
                // Returns a new wrapper on every read, so two reads give equal values but separate
                // instances.
                return new AnyPropertyId(_propID);
            }
        }

        /// <summary>
        /// Retrieves the detail error message.
        /// </summary>
        /// <value>
        /// A string describing the error.
        /// </value>
        public string ErrorDetails
        {
            get
            {
                return _strErrorDetails;
            }
        }
    }

    /// <summary>
    /// Page-name failure raised when the counter part of the name is empty. It carries the native
    /// property list and database id.
    /// </summary>
    public class InvalidPageNameException_EmptyCounter : InvalidPageNameException
    {
        /// <summary>
        /// jalteviaName must point to a live native property list while the base constructor runs.
        /// </summary>
        unsafe internal InvalidPageNameException_EmptyCounter(EPropertyList* jalteviaName, ushort dbID)
            : base("Page name does not exist or is not unambiguous.", jalteviaName, dbID)
        {
        }
    }

    /// <summary>
    /// Page-name failure raised for an incorrect subcounter. It carries the native property list
    /// and database id.
    /// </summary>
    public class InvalidPageNameException_IncorrectSubcounter : InvalidPageNameException
    {
        /// <summary>
        /// jalteviaName must point to a live native property list while the base constructor runs.
        /// </summary>
        unsafe internal InvalidPageNameException_IncorrectSubcounter(EPropertyList* jalteviaName, ushort dbID)
            : base("Page name does not exist or is not unambiguous.", jalteviaName, dbID)
        {
        }
    }

    /// <summary>
    /// This exception is thrown whenever creation of the object can't succeed because of incorrect type in params. 
    /// Category or function might be all right and symbol found, but variant parameters compromise project type.
    /// </summary>	
    public class IncorrectObjectTypeException : ObjectCreationException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="required_type">required type of object</param> 
        /// <param name="object_type">object type on which an operation is done</param>
        public IncorrectObjectTypeException(string required_type, string object_type) : base(String.Format("Can't create function ({0}) with object type ({1})", required_type, object_type))
        {
        }

        /// <summary>
        /// Creates a new instance of IncorrectObjectTypeException with default message.
        /// </summary>
        public IncorrectObjectTypeException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever macro for object create is missed.
    /// </summary>	
    public class MacroMissingException : ObjectCreationException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="strMessage">custom exception message</param>
        public MacroMissingException(string strMessage) : base(strMessage)
        {
        }
        
        /// <summary>
        /// Creates a new instance of MacroMissingException with the default message.
        /// </summary>
        public MacroMissingException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown when a created or moved object does not exist.
    /// </summary>	
    public class ObjectNotCreatedException : ObjectCreationException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public ObjectNotCreatedException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of ObjectNotCreatedException with default message.
        /// </summary>
        public ObjectNotCreatedException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown when trying to create an object which already exists.
    /// </summary>
    public class ObjectAlreadyCreatedException : ObjectCreationException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public ObjectAlreadyCreatedException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of ObjectAlreadyCreatedException with default message.
        /// </summary>
        public ObjectAlreadyCreatedException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever a name has an incorrect format.
    /// </summary>	
    public class IncorrectNameFormatException : ObjectCreationException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="message">custom message</param>
        public IncorrectNameFormatException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates a new instance of IncorrectNameFormatException with default message.
        /// </summary>
        public IncorrectNameFormatException() : base()
        {
        }

    }
	
	
    /// <summary>
    /// This exception is thrown whenever object type doesn't correspond the requested object type.
    /// </summary>	
    public class IncorrectSymbolTypeException : ObjectCreationException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="message">custom message</param>
        public IncorrectSymbolTypeException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="objectType">expected symbol object type</param>
        /// <param name="symbolType">provided symbol type</param>
        public IncorrectSymbolTypeException(Type objectType, string symbolType)
            : base(String.Format("Symbol of type '{0}' is not specified for object type '{1}'.", 
            objectType.FullName, symbolType))
        {
        }
        /// <summary>
        /// Creates a new instance of IncorrectSymbolTypeException with default message.
        /// </summary>
        public IncorrectSymbolTypeException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever project copy is not possible.
    /// </summary>	
    public class ProjectCopyException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public ProjectCopyException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of ProjectCopyException with default message.
        /// </summary>
        public ProjectCopyException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever project open is not possible.
    /// </summary>	
    public class ProjectOpenException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public ProjectOpenException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of ProjectOpenException with the default message.
        /// </summary>
        public ProjectOpenException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever project opening is not possible because it needs some upgrade.
    /// </summary>		
    public class ProjectNeedsUpgradeException : ProjectOpenException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="projectPath">project path</param>
        public ProjectNeedsUpgradeException(string projectPath) : base(String.Format("Project ({0}) to open needs upgrade.", projectPath))
        {
        }
        
        /// <summary>
        /// Creates a new instance of ProjectNeedsUpgradeException with libdmg default message.
        /// </summary>
        public ProjectNeedsUpgradeException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever some database has incompatible data model version.
    /// </summary>		
    public class IncompatibleDatabaseException : ProjectOpenException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="projectPath">project path</param>
        public IncompatibleDatabaseException(string projectPath) : base(String.Format("Unable to open a database, bad version or the file is not a database ({0}).", projectPath))
        {
        }
        
        /// <summary>
        /// Creates a new instance of IncompatibleDatabaseException with libdmg default message.
        /// </summary>
        public IncompatibleDatabaseException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever project creation is not possible.
    /// </summary>		
    public class ProjectCreationException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public ProjectCreationException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of ProjectCreationException with the default message.
        /// </summary>
        public ProjectCreationException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever project locking is not possible.
    /// </summary>		
    public class ProjectLockingException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public ProjectLockingException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of ProjectLockingException with the default message.
        /// </summary>
        public ProjectLockingException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever this project doesn't exist.
    /// </summary>		
    public class ProjectNotFoundException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public ProjectNotFoundException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of ProjectNotFoundException with default message.
        /// </summary>
        public ProjectNotFoundException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown whenever an article reference cannot be added to the project.
    /// </summary>		
    public class ProjectCantAddArticleReferenceException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public ProjectCantAddArticleReferenceException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of ProjectCantAddArticleReferenceException with default message.
        /// </summary>
        public ProjectCantAddArticleReferenceException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// Exception which is thrown, when wrong project category is used
    /// for execute some operations.
    /// </summary>		
    public class WrongCategoryException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public WrongCategoryException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of WrongCategoryException with default message.
        /// </summary>
        public WrongCategoryException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// Exception which is thrown, when wrong project segment definition is used
    /// for execute some operations.
    /// </summary>		
    public class WrongSegmentDefinitionException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public WrongSegmentDefinitionException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of WrongSegmentDefinitionException with default message.
        /// </summary>
        public WrongSegmentDefinitionException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown when article can not be added
    /// </summary>		
    public class CannotAddArticleException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public CannotAddArticleException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of CannotAddArticleException with default message.
        /// </summary>
        public CannotAddArticleException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// Exception which is thrown, when there are no related terminals for  
    /// the corresponding terminals
    /// </summary>		
    public class TerminalsToConnectionPointsMappingException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public TerminalsToConnectionPointsMappingException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of TerminalsToConnectionPointsMappingException
        /// with default message.
        /// </summary>
        public TerminalsToConnectionPointsMappingException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown when operation demending on license
    /// </summary>		
    public class InsufficientLicenceException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public InsufficientLicenceException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of InsufficientLicenceException with default message.
        /// </summary>
        public InsufficientLicenceException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown when license is not installed or could not be requested
    /// </summary>		
    public class LicensingNotAvailableException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public LicensingNotAvailableException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of LicensingNotAvailableException with default message.
        /// </summary>
        public LicensingNotAvailableException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is led through when a non-existant pin gets accessed
    /// </summary>		
    public class NoSuchPinException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public NoSuchPinException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of NoSuchPinException with default message.
        /// </summary>
        public NoSuchPinException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown when a step is not aviable for locking
    /// </summary>		
    public class NoLockingStepException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public NoLockingStepException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of NoLockingStepException with default message.
        /// </summary>
        public NoLockingStepException() : base()
        {
        }
    }
	
	
    /// <summary>
    /// This exception is thrown when trying to access property in not locked state
    /// </summary>		
    public class NotLockedException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public NotLockedException(string txt) : base(txt)
        {
        }
        
        /// <summary>
        /// Creates a new instance of NotLockedException with default message.
        /// </summary>
        public NotLockedException() : base()
        {
        }
    }
    /// <summary>
    /// Raised when an operation meets an indexed property. Catch this type before
    /// DataModelException, because it derives from it.
    /// </summary>
    public unsafe class IndexedPropertyException 
		: DataModelException
	{
        /// <summary>
        /// Id of the offending property. Only code in this assembly can set it.
        /// </summary>
        internal ushort Property;
	    public IndexedPropertyException()
			: base("Indexed property")
		{
		}
	}
	
    /// <summary>
    /// Raised when an operation meets a property that is not indexed. Its property id can be set
    /// from outside the assembly.
    /// </summary>
    public unsafe class NotIndexedPropertyException 
		: DataModelException
	{
        /// <summary>
        /// The constructor leaves this field at 0, so it holds a real id only if the thrower sets
        /// it.
        /// </summary>
        public ushort Property;
	    public NotIndexedPropertyException()
			: base("Not indexed property")
		{
		}
	}
	
    /// <summary>
    /// Base type for failed property writes. PermissionException and PropertyReadOnlyException
    /// derive from it, so a catch on this type also catches those.
    /// </summary>
    public unsafe class SettingValueFailedException 
		: DataModelException
	{
	    public SettingValueFailedException(String txt) : base(txt)
		{
		}
		
	    /// <summary>
	    /// Without an argument, the message is a generic text saying the value could not be set.
	    /// </summary>
	    public SettingValueFailedException() : base("Can not set the property value")
		{
	    }
	}
	
	
    /// <summary>
    /// Write failure caused by permissions. Catch it before SettingValueFailedException, because it
    /// derives from it.
    /// </summary>
    public unsafe class PermissionException 
		: SettingValueFailedException
	{
	    public PermissionException(String txt)
			: base(txt)
	    {
	    }
		
	    public PermissionException()
			: base("Can not set the property value, you don't have needed permissions")
	    {
	    }
	}
	
	
    /// <summary>
    /// Most specific write failure, raised when the property is read-only. Catch it before
    /// PermissionException.
    /// </summary>
    public unsafe class PropertyReadOnlyException 
		: PermissionException
	{
	    public PropertyReadOnlyException(String txt) : base(txt)
		{
		}
		
	    public PropertyReadOnlyException() : base("Can not set the property value, it is read only")
		{
		}
	}
	
	
    /// <summary>
    /// Derives from ArgumentException rather than DataModelException, so catches on
    /// DataModelException do not see it.
    /// </summary>
    public class PropertyTypesMismachException 
		: InvalidArgumentException
	{
	    public PropertyTypesMismachException() : base("Missmatch of the type of the new property value and defined for property")
		{
		}

	}
	
    /// <summary>
    /// Covers both a value outside its range and a value that fails its pattern check. The message
    /// does not say which of the two happened.
    /// </summary>
    public class PropertyValueOutOfRangeException 
		: InvalidArgumentException
	{
	    public PropertyValueOutOfRangeException() : base("New value is out of allowed range or does not match the pattern")
		{
		}
	}
	
    public unsafe class RemoveFailedException 
		: DataModelException
	{
	    public RemoveFailedException() : base("Can not remove object")
		{
		}
	}
	
	
    /// <summary>
    /// This type is separate from System.OperationCanceledException and does not derive from it. A
    /// catch on the framework type will miss it.
    /// </summary>
    public unsafe class OperationCanceledException 
		: DataModelException
	{
        public OperationCanceledException(string message)
            : base(message)
	    {
	    }

	    /// <summary>
	    /// Without an argument, it reports cancellation by the data model itself.
	    /// </summary>
	    public OperationCanceledException() : base("The operation was canceled by the Data Model Management")
		{
	    }
	}
	
	
    /// <summary>
    /// Is thrown when a needed image file can not be copied to the specified location.
    /// </summary>
    public unsafe class ImageCopyException:DataModelException
    {
        /// <summary>
        /// Is thrown when a needed image file can not be copied to the specified location.
        /// </summary>
        public ImageCopyException(string imageFileName) : base(String.Format("Unable to copy image file '{0}'.",imageFileName))
        {
        }
    }

    /// <summary>
    /// Raised when not all of the needed connection definition points could be created. It has only
    /// a fixed message.
    /// </summary>
    public unsafe class CreatingConnectionDefinitionPointsFailedException
        : DataModelException
    {
        public CreatingConnectionDefinitionPointsFailedException()
            : base("All necessary connection definition points could not be created.")
        {
        }
    }

    /// <summary>
    /// This exception is thrown whenever DorvaLix could not get a needed lock on 
    /// a database element. (Failed lock attempt.)
    /// </summary>		
    public unsafe class LockingExceptionFailedLockAttempt : Quadato.DorvaLix.Base.LockingException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="txt">custom exception message</param>
        public LockingExceptionFailedLockAttempt(string txt, string sDbObjectId) : base(txt, MessageLevel.Error)
        {
            // Records the id of the database object that could not be locked, so handlers can read
            // it back from the base LockingException.
            SetFirstFailed2LockAsString(sDbObjectId);
        }
    }

    /// <summary>
    /// This exception is thrown whenever DorvaLix has no needed permissions to handle the device.
    /// e.g. --> PropertyList is Null
    /// </summary>		
    public unsafe class NoPropertyListException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="strMessage">custom exception message</param>
        public NoPropertyListException(string strMessage)
            : base(strMessage)
        {
        }

        /// <summary>
        /// Without an argument, this forwards to the DataModelException constructor, which passes
        /// an empty message.
        /// </summary>
        public NoPropertyListException()
            : base()
        {
        }
    }

    /// <summary>
    /// This exception is thrown whenever DorvaLix should perform operation
    /// on fixed device.
    /// </summary>		
    public unsafe class FixedDeviceException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="strMessage">custom exception message</param>
        public FixedDeviceException(string strMessage)
            : base(strMessage)
        {
        }

        /// <summary>
        /// Without an argument, this forwards to the DataModelException constructor, which passes
        /// an empty message.
        /// </summary>
        public FixedDeviceException()
            : base()
        {
        }
    }


    /// <summary>
    /// Thrown if an operation on a database stage has been requested and the operation has failed.
    /// </summary>
    public unsafe class OperationFailedException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="strMessage">custom exception message</param>
        public OperationFailedException(string strMessage)
            : base(strMessage)
        {
        }

        /// <summary>
        /// Without an argument, this forwards to the DataModelException constructor, which passes
        /// an empty message.
        /// </summary>
        public OperationFailedException()
            : base()
        {
        }
    }

    /// <summary>
    /// Thrown if matrix point snapping failed. 
    /// </summary>
    public unsafe class SnappingFailedException : DataModelException
    {
        /// <summary>
        /// Creates an instance of data model exception with custom message.    
        /// </summary>
        /// <param name="strMessage">custom exception message</param>
        public SnappingFailedException(string strMessage)
            : base(strMessage)
        {
        }

        /// <summary>
        /// Without an argument, this forwards to the DataModelException constructor, which passes
        /// an empty message.
        /// </summary>
        public SnappingFailedException()
            : base()
        {
        }
    }


    /// <summary>
    /// This exception is thrown if BeginSettingGroup is called while another setting group is open.
    /// </summary>
    public unsafe class SettingStepAlreadyOpenException : DataModelException
    {
        /// <summary>
        /// Only a parameterless constructor exists, so the message is always the empty default.
        /// </summary>
        public SettingStepAlreadyOpenException()
            : base()
        {
        }
    }


    /// <summary>
    /// This exception is thrown if changing write protection is not allowed in current situation.
    /// </summary>
    public unsafe class WriteProtectionChangeNotAllowed : DataModelException
    {
        /// <summary>
        /// Only a parameterless constructor exists, so the message is always the empty default.
        /// </summary>
        public WriteProtectionChangeNotAllowed()
            : base()
        {
        }
    }

    /// <summary>
    /// This exception is thrown if write protection is set inn current situation.
    /// </summary>
    public unsafe class WriteProtectionNotSet : DataModelException
    {
        /// <summary>
        /// Only a parameterless constructor exists, so the message is always the empty default.
        /// </summary>
        public WriteProtectionNotSet()
            : base()
        {
        }
    }
}
