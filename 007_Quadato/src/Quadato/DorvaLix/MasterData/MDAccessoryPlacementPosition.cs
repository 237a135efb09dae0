/*
 * Holds a native DMPartAccessoryPlacementPosition pointer exposed as Data, and defines BasePoint,
 * the numeric codes for placement reference points. Dispose releases native state through Destruct
 * or ReleaseNative. It then lets the base class clean up in a finally block, whatever happens in
 * the release.
 */
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.MasterData
{
	public partial class MDAccessoryPlacementPosition : MDPartsDatabaseItemChildData
	{
		private void Destruct()
		{
			ReleaseNative();
		}

		internal unsafe DMPartAccessoryPlacementPosition* Data
		{
			get
			{
				return m_pData;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try
				{
					Destruct();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		/// <summary>
		/// The Data getter returns this pointer, not a copy of the record it points to.
		/// </summary>
		private unsafe DMPartAccessoryPlacementPosition* m_pData;

		/// <summary>
		/// Values are fixed integer codes, not declaration positions, so any cast to or from int
		/// depends on each number. Renumbering a member changes what stored values mean.
		/// </summary>
		public enum BasePoint
		{
			/// <summary>
			/// Zero means no base point, and it is also the value of default(BasePoint).
			/// </summary>
			Undefined = 0,
			/// <summary>
			/// Each block of four corners is numbered left-front, left-back, right-front,
			/// right-back. So DownLeftBack is 2 and DownRightFront is 3, even though they are
			/// declared the other way round.
			/// </summary>
			FrameProfileDownLeftFront = 1,
			FrameProfileDownRightFront = 3,
			FrameProfileDownLeftBack = 2,
			FrameProfileDownRightBack = 4,
			/// <summary>
			/// The upper frame corners repeat the same pattern shifted by four, taking 5 to 8.
			/// </summary>
			FrameProfileUpLeftFront = 5,
			FrameProfileUpRightFront = 7,
			FrameProfileUpLeftBack = 6,
			FrameProfileUpRightBack = 8,
			/// <summary>
			/// Exterior housing corners take 9 to 16, lower ones first, in the same left-front,
			/// left-back, right-front, right-back order.
			/// </summary>
			HousingExteriorDownLeftFront = 9,
			HousingExteriorDownRightFront = 11,
			HousingExteriorDownLeftBack = 10,
			HousingExteriorDownRightBack = 12,
			HousingExteriorUpLeftFront = 13,
			HousingExteriorUpLeftBack = 14,
			HousingExteriorUpRightFront = 15,
			HousingExteriorUpRightBack = 16,
			/// <summary>
			/// Interior housing corners take 17 to 24 in the same order, with the upper ones named
			/// Top rather than Up.
			/// </summary>
			HousingInteriorDownLeftFront = 17,
			HousingInteriorDownLeftBack = 18,
			HousingInteriorDownRightFront = 19,
			HousingInteriorDownRightBack = 20,
			HousingInteriorTopLeftFront = 21,
			HousingInteriorTopLeftBack = 22,
			HousingIneriorTopRightFront = 23,
			HousingInteriorTopRightBack = 24,
			/// <summary>
			/// UserSupplementaryPointN has the value N plus 24. For example, point 1 is 25 and
			/// point 100 is 124, the largest value in the enum.
			/// </summary>
			UserSupplementaryPoint1 = 25,
			UserSupplementaryPoint2 = 26,
			UserSupplementaryPoint3 = 27,
			UserSupplementaryPoint4 = 28,
			UserSupplementaryPoint5 = 29,
			UserSupplementaryPoint6 = 30,
			UserSupplementaryPoint7 = 31,
			UserSupplementaryPoint8 = 32,
			UserSupplementaryPoint9 = 33,
			UserSupplementaryPoint10 = 34,
			UserSupplementaryPoint11 = 35,
			UserSupplementaryPoint12 = 36,
			UserSupplementaryPoint13 = 37,
			UserSupplementaryPoint14 = 38,
			UserSupplementaryPoint15 = 39,
			UserSupplementaryPoint16 = 40,
			UserSupplementaryPoint17 = 41,
			UserSupplementaryPoint18 = 42,
			UserSupplementaryPoint19 = 43,
			UserSupplementaryPoint20 = 44,
			UserSupplementaryPoint21 = 45,
			UserSupplementaryPoint22 = 46,
			UserSupplementaryPoint23 = 47,
			UserSupplementaryPoint24 = 48,
			UserSupplementaryPoint25 = 49,
			UserSupplementaryPoint26 = 50,
			UserSupplementaryPoint27 = 51,
			UserSupplementaryPoint28 = 52,
			UserSupplementaryPoint29 = 53,
			UserSupplementaryPoint30 = 54,
			UserSupplementaryPoint31 = 55,
			UserSupplementaryPoint32 = 56,
			UserSupplementaryPoint33 = 57,
			UserSupplementaryPoint34 = 58,
			UserSupplementaryPoint35 = 59,
			UserSupplementaryPoint36 = 60,
			UserSupplementaryPoint37 = 61,
			UserSupplementaryPoint38 = 62,
			UserSupplementaryPoint39 = 63,
			UserSupplementaryPoint40 = 64,
			UserSupplementaryPoint41 = 65,
			UserSupplementaryPoint42 = 66,
			UserSupplementaryPoint43 = 67,
			UserSupplementaryPoint44 = 68,
			UserSupplementaryPoint45 = 69,
			UserSupplementaryPoint46 = 70,
			UserSupplementaryPoint47 = 71,
			UserSupplementaryPoint48 = 72,
			UserSupplementaryPoint49 = 73,
			UserSupplementaryPoint50 = 74,
			UserSupplementaryPoint51 = 75,
			UserSupplementaryPoint52 = 76,
			UserSupplementaryPoint53 = 77,
			UserSupplementaryPoint54 = 78,
			UserSupplementaryPoint55 = 79,
			UserSupplementaryPoint56 = 80,
			UserSupplementaryPoint57 = 81,
			UserSupplementaryPoint58 = 82,
			UserSupplementaryPoint59 = 83,
			UserSupplementaryPoint60 = 84,
			UserSupplementaryPoint61 = 85,
			UserSupplementaryPoint62 = 86,
			UserSupplementaryPoint63 = 87,
			UserSupplementaryPoint64 = 88,
			UserSupplementaryPoint65 = 89,
			UserSupplementaryPoint66 = 90,
			UserSupplementaryPoint67 = 91,
			UserSupplementaryPoint68 = 92,
			UserSupplementaryPoint69 = 93,
			UserSupplementaryPoint70 = 94,
			UserSupplementaryPoint71 = 95,
			UserSupplementaryPoint72 = 96,
			UserSupplementaryPoint73 = 97,
			UserSupplementaryPoint74 = 98,
			UserSupplementaryPoint75 = 99,
			UserSupplementaryPoint76 = 100,
			UserSupplementaryPoint77 = 101,
			UserSupplementaryPoint78 = 102,
			UserSupplementaryPoint79 = 103,
			UserSupplementaryPoint80 = 104,
			UserSupplementaryPoint81 = 105,
			UserSupplementaryPoint82 = 106,
			UserSupplementaryPoint83 = 107,
			UserSupplementaryPoint84 = 108,
			UserSupplementaryPoint85 = 109,
			UserSupplementaryPoint86 = 110,
			UserSupplementaryPoint87 = 111,
			UserSupplementaryPoint88 = 112,
			UserSupplementaryPoint89 = 113,
			UserSupplementaryPoint90 = 114,
			UserSupplementaryPoint91 = 115,
			UserSupplementaryPoint92 = 116,
			UserSupplementaryPoint93 = 117,
			UserSupplementaryPoint94 = 118,
			UserSupplementaryPoint95 = 119,
			UserSupplementaryPoint96 = 120,
			UserSupplementaryPoint97 = 121,
			UserSupplementaryPoint98 = 122,
			UserSupplementaryPoint99 = 123,
			UserSupplementaryPoint100 = 124
		}
	};
}
