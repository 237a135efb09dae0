/*
 * Holds two untyped bounds as public fields, both null until assigned.
 */
using System;

namespace Quadato.DorvaLix.Base
{
	public class Range
	{
		public object FromValue;

		public object ToValue;

		public Range()
		{
		}
	}
}
