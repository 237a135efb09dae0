/*
 * Wraps a library cable entity and its sub-entities as an API tree that can be searched and
 * compared by Id. The constructor copies the Id and name, then builds every child through the
 * entity factory, so the whole subtree exists as soon as the root does. TryFindChildWire searches
 * that tree depth first and ChildrenFlattened lists every descendant. Equality and hashing use
 * only the Id, so two separate wrappers of the same entity are equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using core = QUADATO.Harness.Core;
using LibEntities = QUADATO.Harness.Core.LibEntities;
using ProjectFactories = QUADATO.Harness.API.Internal.Factories;
using ApiProperties = QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.LibraryParts.CableEntities
{
    public abstract class BaseCableEntityInfo
	{
		/// <summary>
		/// Key for equality, hashing and TryFindChildWire; it is never reassigned after
		/// construction.
		/// </summary>
		internal string Id;
		public ApiProperties.TextProperty Name { get; }
		public List<BaseCableEntityInfo> Children { get; }

		internal BaseCableEntityInfo(LibEntities.CableEntity entity)
		{
			//Properties
			Id = entity.ID;
			Name = (ApiProperties.TextProperty)entity.Name;

			Children = entity.Children.Select(ProjectFactories.LibCableEntityFactory.GetEntity).ToList();
		}

		/// <summary>
		/// Checks this node first, then each child in order, and returns the first Id match at any
		/// depth, or null if nothing matches.
		/// </summary>
		internal BaseCableEntityInfo TryFindChildWire(string wireId)
		{
			if (Id == wireId)
			{
				return this;
			}

			foreach (var child in Children)
			{
				var element = child.TryFindChildWire(wireId);
				if (element != null)
				{
					return element;
				}
			}

			return null;
		}

		internal IEnumerable<BaseCableEntityInfo> ChildrenFlattened()
		{
			// Lists direct children before deeper levels: for A with children B and C, where B has
			// child D, the result is B, C, D.
			return Children.Concat(Children.SelectMany(c => c.ChildrenFlattened()));
		}

		public static bool operator ==(BaseCableEntityInfo cableEntity1, BaseCableEntityInfo cableEntity2)
		{
			if (ReferenceEquals(cableEntity1, cableEntity2))
			{
				return true;
			}

			// Both-null was already handled by ReferenceEquals, so a null left side here means
			// only one side is null.
			if (cableEntity1 is null)
			{
				return false;
			}

			return cableEntity1.Equals(cableEntity2);
		}

		public static bool operator !=(BaseCableEntityInfo cableEntity1, BaseCableEntityInfo cableEntity2)
		{
			return !(cableEntity1 == cableEntity2);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is BaseCableEntityInfo entity))
				return false;

			return Id.Equals(entity.Id);
		}

		public override int GetHashCode()
		{
			const int InitialNumber = 11;
			const int Multiplier = 13;

			unchecked
			{
				// Seeds with 11 * 13 = 143 and adds the Id hash, so entities with equal Ids get
				// equal hash codes, as Equals requires.
				int hashCode = InitialNumber * Multiplier;

				hashCode += Id.GetHashCode();

				return hashCode;
			}
		}
	}
}
