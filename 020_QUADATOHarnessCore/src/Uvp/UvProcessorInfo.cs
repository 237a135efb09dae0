using System;
using QUADATO.Harness.Common.Uvp;

namespace QUADATO.Harness.Core.Uvp
{
	/// <summary>
	/// This class provides necessary information about the Uv processor. You can use
	/// this class to create an instance of a Uv processor without having any
	/// type redundancies.
	/// </summary>
	public class UvProcessorInfo
	{
		#region Data members

		protected Type _uvProcessorType;
		protected UvpUvProcessorAttribute _uvProcessorAttribute;

		#endregion
		
		// ========================================================================

		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the UvProcessorInfo object using the
		/// specified Uv processor type.
		/// </summary>
		/// <param name="UvProcessorType">The type of the Uv processor to use.</param>
		public UvProcessorInfo(Type UvProcessorType)
		{
			// Both constructors fail rather than produce an info object with no attribute; Type
			// and attribute are therefore always set afterward.
			if(UvProcessorType == null){
				throw new ArgumentNullException("UvProcessorType", "The type of Uv processor has not been specified.");
			}
			if (Initialize(UvProcessorType, null) == false)
			{
				throw new ArgumentException(string.Format("The '{0}' is not an Uv processor, because it has not been marked with the proper attribute.", UvProcessorType.Name), "UvProcessorType");
			}
		}

		/// <summary>
		/// Instantiates a new instance of the UvpProcessorInfo object using the
		/// specified Uv processor type and Uv processor attribute.
		/// </summary>
		/// <param name="UvProcessorType">The type of the Uv processor to use.</param>
		/// <param name="UvProcessorAttribute">The attribute the specified type is marked with.</param>
		public UvProcessorInfo(Type UvProcessorType, UvpUvProcessorAttribute UvProcessorAttribute)
		{
			if (UvProcessorType == null)
			{
				throw new ArgumentNullException("UvProcessorType", "The type of Uv processor has not been specified.");
			}
			if (Initialize(UvProcessorType, UvProcessorAttribute) == false)
			{
				throw new ArgumentException(string.Format("The '{0}' is not an Uv processor, because it has not been marked with the proper attribute.", UvProcessorType.Name), "UvProcessorType");
			}
		}

		#endregion

		// ========================================================================

		#region Properties

		public string TypeName
		{ get { return _uvProcessorType.Name; } }

		/// <summary>
		/// Gets the name of the Uv processor, which is the name that will be persisted
		/// as a part of a serialized Uv processor string.
		/// </summary>
		public string Name
		{ 
			get 
			{
				// The null branch is unreachable after successful construction but keeps these
				// getters from throwing.
				return (_uvProcessorAttribute == null) ? string.Empty
					: _uvProcessorAttribute.Name;
			} 
		}

		/// <summary>
		/// Gets the UI name of the Uv processor from the attribute of the specified Uv processor.
		/// </summary>
		public string UiName
		{
			get 
			{
				return (_uvProcessorAttribute == null) ? string.Empty
					: _uvProcessorAttribute.UiName;
			}
		}

		/// <summary>
		/// Gets the UI desription of the Uv processor from the attribute of the specified Uv processor.
		/// </summary>
		public string UiDescription
		{
			get
			{
				return (_uvProcessorAttribute == null) ? string.Empty
					: _uvProcessorAttribute.UiDescription;
			}
		}

		/// <summary>
		/// Gets the type of the Uv processor.
		/// </summary>
		public System.Type Type
		{ get { return _uvProcessorType; } }

		/// <summary>
		/// Returns the type of data 
		/// the Uv processor can directly process before calling UvProcessorCast.
		/// </summary>
		public System.Type SourceType
		{ get { return _uvProcessorAttribute.SourceType; } }

		/// <summary>
		/// Gets the type of data the Uv processor returns after processing.
		/// </summary>
		public System.Type ReturnType
		{ get { return _uvProcessorAttribute.ReturnType; } }

		#endregion		
		
		// ========================================================================

		#region Core method

		/// <summary>
		/// Initializes the object based on the specified Uv processor type.
		/// </summary>
		/// <param name="UvProcessorType">The type of Uv processor to use.</param>
		/// <param name="UvProcessorAttribute">The UvpProcessor attributec tied to the specified type [OPTIONAL].</param>
		/// <returns>True if the specified type is marked as a Uv processor.</returns>
		private bool Initialize(Type UvProcessorType, UvpUvProcessorAttribute UvProcessorAttribute)
		{
			if (UvProcessorType == null)
			{
				return false;
			}

			// An explicitly supplied attribute takes precedence over the one declared on the type.
			UvpUvProcessorAttribute UvpAttribute = UvProcessorAttribute;
			if (UvpAttribute == null)
			{
				// Inherited attributes are not considered, so a subclass of a processor must carry
				// its own attribute.
				UvpAttribute = ReflectionUtilities.TypeGetCustomAttribute(UvProcessorType,
					SharedObjects.UvpUvProcessorAttributeType, false) as UvpUvProcessorAttribute;
			}

			if (UvpAttribute == null)
			{
				return false;
			}

			_uvProcessorType = UvProcessorType;
			_uvProcessorAttribute = UvpAttribute;
			
			return true;
		}

		#endregion
	}
}
