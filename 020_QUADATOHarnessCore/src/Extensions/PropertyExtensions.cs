/*
 * Maps seven FLEX_PROPERTY values to enum types, e.g. GENDER to Gender and PART_TYPE to
 * LibEntities.CategoryType; any other property returns null.
 */
using System;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Extensions
{
	public static class PropertyExtensions
	{
		public static Type GetEnumType(this FLEX_PROPERTY fp)
		{
			if (fp == FLEX_PROPERTY.SPLICE_TYPE)
			{
				return typeof(SpliceType);
			}

			if (fp == FLEX_PROPERTY.GENDER)
			{
				return typeof(Gender);
			}

			if (fp == FLEX_PROPERTY.CONNECTOR_OPTIONS)
			{
				return typeof(ConnectorOptions);
			}

			if (fp == FLEX_PROPERTY.STATUS)
			{
				return typeof(PartStatus);
			}

			if (fp == FLEX_PROPERTY.CABLE_TYPE)
			{
				return typeof(CableType);
			}

			if (fp == FLEX_PROPERTY.CONNECTOR_TYPE)
			{
				return typeof(ConnectorType);
			}

			if (fp == FLEX_PROPERTY.PART_TYPE)
			{
				return typeof(LibEntities.CategoryType);
			}
			
			return null;
		}
	}
}
