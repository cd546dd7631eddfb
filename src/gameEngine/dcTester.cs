/*
 * Holds the static lookup data that other engine code queries by a short block code. There are
 * seven short[22123] class tables, each filled by its own Init method, plus classifiers built from
 * switches or ranges that need no setup, and three turn functions that map one code to another.
 * Init must run before any table's Test is called, because each table field stays null until its
 * Init allocates it; every Test is then a single array read, guarded only against negative codes.
 * TurnLeft, TurnRight and Turn180 are pure switches that return unknown codes unchanged.
 * InitDistanceMap separately caches the straight-line distance for every offset up to half the
 * current map size.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.gameEngine
{
	/// <summary>
	/// Static container for all lookup data. There is no per-instance state, so every value lives
	/// in static fields shared by all callers and persists across maps until an Init rebuilds it.
	/// </summary>
	static class dcTester
	{
		//*********************************
		//*** INIT ************************
		//*********************************
		static internal bool initFinished = false;
		/// <summary>
		/// Builds the seven tables by calling each nested Init once, in the order shown. The tables
		/// are filled independently and none reads another, so the call order matters only for when
		/// initFinished turns true. Calling Init again replaces every array with a newly allocated
		/// and refilled one. It does not touch myDistanceMap, which needs its own InitDistanceMap
		/// call with a map.
		/// </summary>
		static internal void Init()
		{
			DoSomething.Init();
			Feld.Init();
			Explo.Init();
			Special.Init();
			Emerald.Init();
			Boulder.Init();
			Bomb.Init();
		}

		/// <summary>
		/// Distance cache indexed [x, y] by non-negative offsets. It is null until the first
		/// InitDistanceMap call and shared by every caller, so it reflects the last map that forced
		/// a rebuild.
		/// </summary>
		static internal float[,] myDistanceMap = null;
		/// <summary>
		/// Makes sure myDistanceMap covers offsets up to half of MyMap's width and height, building
		/// the array only when the cached one is missing or too small. A read at [x, y] then gives
		/// the Euclidean length sqrt(x² + y²) without computing a square root. MyMap and MyMap.Map
		/// must be non-null, or the first line throws.
		/// </summary>
		static internal void InitDistanceMap(dcMap MyMap)
		{
			// The int cast drops any fraction, so a width of 41 gives hs2 = 20 and a height of 22
			// gives vs2 = 11. These become the largest indexes of a rebuilt array.
			int hs2 = (int)(MyMap.Map.fMapWidth/2), vs2 = (int)(MyMap.Map.fMapHeight/2);
			// Rebuilds when no array exists yet, or when its largest x index or largest y index is
			// below half the current width or height. An existing array that passes both checks is
			// reused as is, even when it is larger than this map needs. Both dimensions are
			// checked, so a map that is wider but shorter still triggers a rebuild, and the new
			// array is sized entirely from the new map.
			if (myDistanceMap == null || myDistanceMap.GetUpperBound(0) < MyMap.Map.fMapWidth / 2 || myDistanceMap.GetUpperBound(1) < MyMap.Map.fMapHeight / 2)
			{
				// Adds 1 to each half-size because offsets run from 0 to hs2 inclusive. For hs2 =
				// 20 and vs2 = 11 this gives a 21 by 12 array.
				myDistanceMap = new float[hs2 + 1, vs2 + 1];
				// Fills every cell with the straight-line length of its offset. For example, [3,
				// 4] holds sqrt(9 + 16) = 5, [1, 1] holds about 1.4142, and [0, 0] holds 0.
				for (int y = 0; y <= myDistanceMap.GetUpperBound(1); y++)
					for (int x = 0; x <= myDistanceMap.GetUpperBound(0); x++)
						myDistanceMap[x, y] = (float)Math.Sqrt(x * x + y * y);
			}
		}

		/// <summary>
		/// Turns a block code one step by lookup alone: each case returns the next code in its
		/// group's cycle, and the final return passes through any code that has no case. In every
		/// cyclic group, two TurnLeft calls give the same result as one Turn180; for example, 20101
		/// → 20104 → 20102, and Turn180(20101) = 20102.
		/// </summary>
		static internal Int16 TurnLeft(Int16 block)
		{
			switch (block)
			{
				// First cycle: 20101 → 20104 → 20102 → 20108 → 20101, so four left turns return to
				// the start. 20105 → 20106 → 20110 → 20109 and 20107 → 20114 → 20111 → 20113 are
				// two more four-step cycles, while 20103 and 20112 only swap with each other.
				case  20101: return 20104;
				case  20102: return 20108;
				case  20103: return 20112;
				case  20104: return 20102;
				case  20105: return 20106;
				case  20106: return 20110;
				case  20107: return 20114;
				case  20108: return 20101;
				case  20109: return 20105;
				case  20110: return 20109;
				case  20111: return 20113;
				case  20112: return 20103;
				case  20113: return 20107;
				case  20114: return 20111;
				// The 20301 to 20314 cases repeat the 20101 to 20114 mapping with 200 added on
				// both sides; for example, 20301 → 20304 matches 20101 → 20104. TurnRight and
				// Turn180 repeat the same shift.
				case  20301: return 20304;
				case  20302: return 20308;
				case  20303: return 20312;
				case  20304: return 20302;
				case  20305: return 20306;
				case  20306: return 20310;
				case  20307: return 20314;
				case  20308: return 20301;
				case  20309: return 20305;
				case  20310: return 20309;
				case  20311: return 20313;
				case  20312: return 20303;
				case  20313: return 20307;
				case  20314: return 20311;
				// Two four-step cycles: 20600 → 20602 → 20601 → 20603 → 20600 and 20604 → 20606 →
				// 20605 → 20607 → 20604.
				case  20600: return 20602;
				case  20601: return 20603;
				case  20602: return 20601;
				case  20603: return 20600;
				case  20604: return 20606;
				case  20605: return 20607;
				case  20606: return 20605;
				case  20607: return 20604;

				// The runs 21404 to 21407 and 21408 to 21411 each step up by one and wrap, so
				// 21407 → 21404 and 21411 → 21408. TurnRight steps them down instead.
				case  21404: return 21405;
				case  21405: return 21406;
				case  21406: return 21407;
				case  21407: return 21404;
				case  21408: return 21409;
				case  21409: return 21410;
				case  21410: return 21411;
				case  21411: return 21408;
				// 21412 → 21414 → 21415 → 21413 → 21412 is a cycle that does not follow numeric
				// order. 21416 and 21417 simply swap on every turn.
				case  21412: return 21414;
				case  21413: return 21412;
				case  21414: return 21415;
				case  21415: return 21413;
				case  21416: return 21417;
				case  21417: return 21416;
				// 21418 → 21421 → 21419 → 21420 → 21418 is another out-of-order cycle. 21422 and
				// 21423 swap in the same way as 21416 and 21417.
				case  21418: return 21421;
				case  21419: return 21420;
				case  21420: return 21418;
				case  21421: return 21419;
				case  21422: return 21423;
				case  21423: return 21422;

				// Three four-step cycles and one swap: 21603 → 21606 → 21604 → 21610, 21607 →
				// 21608 → 21612 → 21611, 21609 → 21616 → 21613 → 21615, and 21605 ↔ 21614.
				case  21603: return 21606;
				case  21604: return 21610;
				case  21605: return 21614;
				case  21606: return 21604;
				case  21607: return 21608;
				case  21608: return 21612;
				case  21609: return 21616;
				case  21610: return 21603;
				case  21611: return 21607;

				case  21612: return 21611;
				case  21613: return 21615;
				case  21614: return 21605;
				case  21615: return 21609;
				case  21616: return 21613;

				// These eight cases do not cycle. Each one leaves its group for 3300, 3600 or
				// 20000, and none of those targets has a case here, so a second turn leaves the
				// result unchanged. TurnRight lists the same targets.
				case  3327: return 3300;
				case  3335: return 3300;
				case  3344: return 20000;
				case  3352: return 20000;
				case  3627: return 3600;
				case  3635: return 3600;
				case  3644: return 20000;
				case  3652: return 20000;

				// Steps of 9 downward with wraparound: 4080 → 4107 → 4098 → 4089 → 4080, and
				// likewise 4116 → 4143 → 4134 → 4125 → 4116.
				case  4080: return 4107;
				case  4089: return 4080;
				case  4098: return 4089;
				case  4107: return 4098;
				case  4116: return 4143;
				case  4125: return 4116;
				case  4134: return 4125;
				case  4143: return 4134;

				// Two interleaved cycles: 4008 → 4044 → 4035 → 4071 → 4008 and 4017 → 4053 → 4026
				// → 4062 → 4017.
				case  4008: return 4044;
				case  4017: return 4053;
				case  4026: return 4062;
				case  4035: return 4071;
				case  4044: return 4035;
				case  4053: return 4026;
				case  4062: return 4017;
				case  4071: return 4008;

				// Same as the 4080 and 4116 cycles shifted by 300. The 4308 block below mirrors
				// 4008 shifted by 300, and the 4680 and 4608 blocks shift the same patterns by
				// 600.
				case  4380: return 4407;
				case  4389: return 4380;
				case  4398: return 4389;
				case  4407: return 4398;
				case  4416: return 4443;
				case  4425: return 4416;
				case  4434: return 4425;
				case  4443: return 4434;

				case  4308: return 4344;
				case  4317: return 4353;
				case  4326: return 4362;
				case  4335: return 4371;
				case  4344: return 4335;
				case  4353: return 4326;
				case  4362: return 4317;
				case  4371: return 4308;

				case  4680: return 4707;
				case  4689: return 4680;
				case  4698: return 4689;
				case  4707: return 4698;
				case  4716: return 4743;
				case  4725: return 4716;
				case  4734: return 4725;
				case  4743: return 4734;

				// Besides the 4008-pattern cycles shifted by 600, this block holds a third cycle,
				// 4770 → 4752 → 4779 → 4761 → 4770, whose cases are mixed in among the others. A
				// switch ignores case order, so the mixing has no effect on the result.
				case  4608: return 4644;
				case  4617: return 4653;
				case  4770: return 4752;
				case  4626: return 4662;
				case  4635: return 4671;
				case  4779: return 4761;
				case  4644: return 4635;
				case  4653: return 4626;
				case  4752: return 4779;
				case  4662: return 4617;
				case  4671: return 4608;
				case  4761: return 4770;

				// 5808 → 5844 → 5835 → 5871 → 5808 and 5817 → 5853 → 5826 → 5862 → 5817 repeat the
				// 4008 pattern shifted by 1800. 5880 → 5896 → 5889 → 5905 → 5880 is an extra cycle
				// interleaved as in the 4600 block.
				case  5808: return 5844;
				case  5817: return 5853;
				case  5880: return 5896;
				case  5826: return 5862;
				case  5835: return 5871;
				case  5889: return 5905;
				case  5844: return 5835;
				case  5853: return 5826;
				case  5896: return 5889;
				case  5862: return 5817;
				case  5871: return 5808;
				case  5905: return 5880;

				// Sixteen codes in four four-step cycles, for example 6008 → 6076 → 6059 → 6127 →
				// 6008 and 6025 → 6093 → 6042 → 6110 → 6025. The codes are not evenly spaced, so
				// each cycle has to be read from the cases rather than worked out by arithmetic.
				case  6008: return 6076;
				case  6016: return 6084;
				case  6025: return 6093;
				case  6033: return 6101;
				case  6042: return 6110;
				case  6050: return 6118;
				case  6059: return 6127;
				case  6067: return 6135;
				case  6076: return 6059;
				case  6084: return 6067;
				case  6093: return 6042;
				case  6101: return 6050;
				case  6110: return 6025;
				case  6118: return 6033;
				case  6127: return 6008;
				case  6135: return 6016;

				// The same four cycles shifted by 161: 6169 → 6237 → 6220 → 6288 → 6169 matches
				// 6008 → 6076 → 6059 → 6127 → 6008.
				case  6169: return 6237;
				case  6177: return 6245;
				case  6186: return 6254;
				case  6194: return 6262;
				case  6203: return 6271;
				case  6211: return 6279;
				case  6220: return 6288;
				case  6228: return 6296;
				case  6237: return 6220;
				case  6245: return 6228;
				case  6254: return 6203;
				case  6262: return 6211;
				case  6271: return 6186;
				case  6279: return 6194;
				case  6288: return 6169;
				case  6296: return 6177;

				// 7308 → 7335 → 7317 → 7326 → 7308 and 7345 → 7372 → 7354 → 7363 → 7345. The 7508
				// block repeats both cycles shifted by 200.
				case  7308: return 7335;
				case  7317: return 7326;
				case  7326: return 7308;
				case  7335: return 7317;
				case  7345: return 7372;
				case  7354: return 7363;
				case  7363: return 7345;
				case  7372: return 7354;

				case  7508: return 7535;
				case  7517: return 7526;
				case  7526: return 7508;
				case  7535: return 7517;
				case  7545: return 7572;
				case  7554: return 7563;
				case  7563: return 7545;
				case  7572: return 7554;

				// One four-step cycle for each run of seven codes starting at 8100, 8107, 8114 and
				// 8121. Each follows the pattern n → n+2 → n+1 → n+3 → n, for example 8100 → 8102
				// → 8101 → 8103 → 8100.
				case  8100: return 8102;
				case  8101: return 8103;
				case  8102: return 8101;
				case  8103: return 8100;
				case  8107: return 8109;
				case  8108: return 8110;
				case  8109: return 8108;
				case  8110: return 8107;
				case  8114: return 8116;
				case  8115: return 8117;
				case  8116: return 8115;
				case  8117: return 8114;
				case  8121: return 8123;
				case  8122: return 8124;
				case  8123: return 8122;
				case  8124: return 8121;

				// Each pair swaps on any turn, so two turns restore the code. 8106, 8113, 8120 and
				// 8127 have no case at all and come back unchanged.
				case  8104: return 8105;
				case  8105: return 8104;
				case  8111: return 8112;
				case  8112: return 8111;
				case  8118: return 8119;
				case  8119: return 8118;
				case  8125: return 8126;
				case  8126: return 8125;

				// Twelve codes in six swapping pairs, starting with 8128 ↔ 8129. Turn180 has no
				// case for them, which is consistent with two swaps returning to the start.
				case  8128: return 8129;
				case  8129: return 8128;
				case  8130: return 8131;
				case  8131: return 8130;
				case  8132: return 8133;
				case  8133: return 8132;
				case  8134: return 8135;
				case  8135: return 8134;
				case  8136: return 8137;
				case  8137: return 8136;
				case  8138: return 8139;
				case  8139: return 8138;

				// 8300 and 8301 swap. 8302 → 8304 → 8305 → 8303 → 8302 and 8306 → 8309 → 8307 →
				// 8308 → 8306 are cycles. 8310 has no case and is returned as is.
				case  8300: return 8301;
				case  8301: return 8300;
				case  8302: return 8304;
				case  8303: return 8302;
				case  8304: return 8305;
				case  8305: return 8303;
				case  8306: return 8309;
				case  8307: return 8308;
				case  8308: return 8306;
				case  8309: return 8307;

				// The 8601 to 8614 cases follow the 20101 to 20114 pattern with 11500 subtracted;
				// for example, 8601 → 8604 matches 20101 → 20104, and 8603 ↔ 8612 swap like 20103
				// ↔ 20112.
				case  8601: return 8604;
				case  8602: return 8608;
				case  8603: return 8612;
				case  8604: return 8602;
				case  8605: return 8606;
				case  8606: return 8610;
				case  8607: return 8614;
				case  8608: return 8601;
				case  8609: return 8605;
				case  8610: return 8609;
				case  8611: return 8613;
				case  8612: return 8603;
				case  8613: return 8607;
				case  8614: return 8611;

				// These low codes have no cycle: a turn maps each of them to 0, 20000 or 20001
				// (for example 94 → 0 and 2308 → 20001), and TurnRight gives the same result. None
				// of those targets has a case, so a collapsed code stays collapsed under further
				// turns.
				case 94: return 0;
				case 102: return 20000;
				case 2308: return 20001;
				case 77: return 0;
				case 85: return 0;
				case 2325: return 20001;
				case 2333: return 20001;
				case 144: return 0;
				case 152: return 0;
				case 160: return 0;
				case 168: return 20000;

				// 2408, 2416 and 2424 all collapse to 20002, as do 2449, 2457 and 2465 further
				// down.
				case 2408: return 20002;
				case 2416: return 20002;
				case 2424: return 20002;

				case 111: return 20000;
				case 119: return 0;
				case 127: return 0;
				case 135: return 0;

				// 2441 is the only code here that maps to another code in the 2400 range, 2433,
				// and all three turn functions agree on it. 2433 has no case, so further turns
				// leave it unchanged.
				case 2441: return 2433;
				case 2449: return 20002;
				case 2457: return 20002;
				case 2465: return 20002;
			}
			// Reached by every code without a case, including 0, negative values and anything
			// outside the listed groups. The input is returned unchanged, so no input makes this
			// method throw.
			return block;
		}

		/// <summary>
		/// Inverse of TurnLeft for every cyclic group: for any code c in a cycle,
		/// TurnRight(TurnLeft(c)) == c. For example, TurnLeft(20101) = 20104 and TurnRight(20104) =
		/// 20101. The swapping pairs and the collapsing cases give the same results as TurnLeft,
		/// and unlisted codes again pass through unchanged.
		/// </summary>
		static internal Int16 TurnRight(Int16 block)
		{
			switch (block)
			{
				// Runs the 20101 cycle backward: 20101 → 20108 → 20102 → 20104 → 20101. 20103 ↔
				// 20112 swap exactly as in TurnLeft.
				case  20101: return 20108;
				case  20102: return 20104;
				case  20103: return 20112;
				case  20104: return 20101;
				// 20105 → 20109 → 20110 → 20106 → 20105 reverses the left cycle 20105 → 20106 →
				// 20110 → 20109.
				case  20105: return 20109;
				case  20106: return 20105;
				case  20107: return 20113;
				case  20108: return 20102;
				case  20109: return 20110;
				case  20110: return 20106;
				case  20111: return 20114;
				case  20112: return 20103;
				case  20113: return 20111;
				case  20114: return 20107;
				// The 20301 group again mirrors the 20101 group shifted by 200, so each case here
				// is the 20101 case plus 200.
				case  20301: return 20308;
				case  20302: return 20304;
				case  20303: return 20312;
				case  20304: return 20301;
				case  20305: return 20309;
				case  20306: return 20305;
				case  20307: return 20313;
				case  20308: return 20302;
				case  20309: return 20310;
				case  20310: return 20306;
				case  20311: return 20314;
				case  20312: return 20303;
				case  20313: return 20311;
				case  20314: return 20307;
				// 20600 → 20603 → 20601 → 20602 → 20600 is the left cycle in reverse; the 20604
				// cycle reverses the same way.
				case  20600: return 20603;
				case  20601: return 20602;
				case  20602: return 20600;
				case  20603: return 20601;
				case  20604: return 20607;
				case  20605: return 20606;
				case  20606: return 20604;
				case  20607: return 20605;

				// The 21404 and 21408 runs step down by one and wrap, for example 21404 → 21407 →
				// 21406 → 21405 → 21404.
				case  21404: return 21407;
				case  21405: return 21404;
				case  21406: return 21405;
				case  21407: return 21406;
				case  21408: return 21411;
				case  21409: return 21408;
				case  21410: return 21409;
				case  21411: return 21410;
				// 21412 → 21413 → 21415 → 21414 → 21412 reverses the left cycle. 21416 ↔ 21417 and
				// 21422 ↔ 21423 swap exactly as in TurnLeft.
				case  21412: return 21413;
				case  21413: return 21415;
				case  21414: return 21412;
				case  21415: return 21414;
				case  21416: return 21417;
				case  21417: return 21416;
				case  21418: return 21420;
				case  21419: return 21421;
				case  21420: return 21419;
				case  21421: return 21418;
				case  21422: return 21423;
				case  21423: return 21422;

				// Reverses each 21603-range cycle, for example 21603 → 21610 → 21604 → 21606 →
				// 21603, while 21605 ↔ 21614 still swap.
				case  21603: return 21610;
				case  21604: return 21606;
				case  21605: return 21614;
				case  21606: return 21603;
				case  21607: return 21611;
				case  21608: return 21607;
				case  21609: return 21615;

				case  21610: return 21604;
				case  21611: return 21612;
				case  21612: return 21608;
				case  21613: return 21616;
				case  21614: return 21605;
				case  21615: return 21613;
				case  21616: return 21609;

				// Identical to the TurnLeft cases: the collapse to 3300, 3600 or 20000 does not
				// depend on the turn direction.
				case  3327: return 3300;
				case  3335: return 3300;
				case  3344: return 20000;
				case  3352: return 20000;
				case  3627: return 3600;
				case  3635: return 3600;
				case  3644: return 20000;
				case  3652: return 20000;

				// Steps of 9 upward with wraparound: 4080 → 4089 → 4098 → 4107 → 4080, and 4116 →
				// 4125 → 4134 → 4143 → 4116.
				case  4080: return 4089;
				case  4089: return 4098;
				case  4098: return 4107;
				case  4107: return 4080;
				case  4116: return 4125;
				case  4125: return 4134;
				case  4134: return 4143;
				case  4143: return 4116;

				// 4008 → 4071 → 4035 → 4044 → 4008 and 4017 → 4062 → 4026 → 4053 → 4017, each the
				// reverse of its left cycle.
				case  4008: return 4071;
				case  4017: return 4062;
				case  4026: return 4053;
				case  4035: return 4044;
				case  4044: return 4008;
				case  4053: return 4017;
				case  4062: return 4026;
				case  4071: return 4035;

				case  4380: return 4389;
				case  4389: return 4398;
				case  4398: return 4407;
				case  4407: return 4380;
				case  4416: return 4425;
				case  4425: return 4434;
				case  4434: return 4443;
				case  4443: return 4416;

				case  4308: return 4371;
				case  4317: return 4362;
				case  4326: return 4353;
				case  4335: return 4344;
				case  4344: return 4308;
				case  4353: return 4317;
				case  4362: return 4326;
				case  4371: return 4335;

				case  4680: return 4689;
				case  4689: return 4698;
				case  4698: return 4707;
				case  4707: return 4680;
				case  4716: return 4725;
				case  4725: return 4734;
				case  4734: return 4743;
				case  4743: return 4716;

				// Reverses all three 4600-range cycles, including the interleaved one: 4770 → 4761
				// → 4779 → 4752 → 4770.
				case  4608: return 4671;
				case  4617: return 4662;
				case  4770: return 4761;
				case  4626: return 4653;
				case  4635: return 4644;
				case  4779: return 4752;
				case  4644: return 4608;
				case  4653: return 4617;
				case  4752: return 4770;
				case  4662: return 4626;
				case  4671: return 4635;
				case  4761: return 4779;

				// 5880 → 5905 → 5889 → 5896 → 5880 reverses the extra cycle. The other two cycles
				// follow the 4008 pattern shifted by 1800.
				case  5808: return 5871;
				case  5817: return 5862;
				case  5880: return 5905;
				case  5826: return 5853;
				case  5835: return 5844;
				case  5889: return 5896;
				case  5844: return 5808;
				case  5853: return 5817;
				case  5896: return 5880;
				case  5862: return 5826;
				case  5871: return 5835;
				case  5905: return 5889;

				// 6008 → 6127 → 6059 → 6076 → 6008 is the left cycle run backward. The other three
				// cycles, and the 6169 block below, reverse in the same way.
				case  6008: return 6127;
				case  6016: return 6135;
				case  6025: return 6110;
				case  6033: return 6118;
				case  6042: return 6093;
				case  6050: return 6101;
				case  6059: return 6076;
				case  6067: return 6084;
				case  6076: return 6008;
				case  6084: return 6016;
				case  6093: return 6025;
				case  6101: return 6033;
				case  6110: return 6042;
				case  6118: return 6050;
				case  6127: return 6059;
				case  6135: return 6067;

				case  6169: return 6288;
				case  6177: return 6296;
				case  6186: return 6271;
				case  6194: return 6279;
				case  6203: return 6254;
				case  6211: return 6262;
				case  6220: return 6237;
				case  6228: return 6245;
				case  6237: return 6169;
				case  6245: return 6177;
				case  6254: return 6186;
				case  6262: return 6194;
				case  6271: return 6203;
				case  6279: return 6211;
				case  6288: return 6220;
				case  6296: return 6228;

				// 7308 → 7326 → 7317 → 7335 → 7308 and 7345 → 7363 → 7354 → 7372 → 7345; the 7508
				// block repeats these shifted by 200.
				case  7308: return 7326;
				case  7317: return 7335;
				case  7326: return 7317;
				case  7335: return 7308;
				case  7345: return 7363;
				case  7354: return 7372;
				case  7363: return 7354;
				case  7372: return 7345;

				case  7508: return 7526;
				case  7517: return 7535;
				case  7526: return 7517;
				case  7535: return 7508;
				case  7545: return 7563;
				case  7554: return 7572;
				case  7563: return 7554;
				case  7572: return 7545;

				// Each run goes n → n+3 → n+1 → n+2 → n, for example 8100 → 8103 → 8101 → 8102 →
				// 8100, the reverse of TurnLeft's n → n+2 → n+1 → n+3.
				case  8100: return 8103;
				case  8101: return 8102;
				case  8102: return 8100;
				case  8103: return 8101;
				case  8107: return 8110;
				case  8108: return 8109;
				case  8109: return 8107;
				case  8110: return 8108;
				case  8114: return 8117;
				case  8115: return 8116;
				case  8116: return 8114;
				case  8117: return 8115;
				case  8121: return 8124;
				case  8122: return 8123;
				case  8123: return 8121;
				case  8124: return 8122;

				// The pairs here and below are the same swaps as in TurnLeft, since a swap is its
				// own inverse.
				case  8104: return 8105;
				case  8105: return 8104;
				case  8111: return 8112;
				case  8112: return 8111;
				case  8118: return 8119;
				case  8119: return 8118;
				case  8125: return 8126;
				case  8126: return 8125;

				case  8128: return 8129;
				case  8129: return 8128;
				case  8130: return 8131;
				case  8131: return 8130;
				case  8132: return 8133;
				case  8133: return 8132;
				case  8134: return 8135;
				case  8135: return 8134;
				case  8136: return 8137;
				case  8137: return 8136;
				case  8138: return 8139;
				case  8139: return 8138;

				// 8302 → 8303 → 8305 → 8304 → 8302 and 8306 → 8308 → 8307 → 8309 → 8306 reverse
				// the left cycles; 8300 ↔ 8301 is unchanged from TurnLeft.
				case  8300: return 8301;
				case  8301: return 8300;
				case  8302: return 8303;
				case  8303: return 8305;
				case  8304: return 8302;
				case  8305: return 8304;
				case  8306: return 8308;
				case  8307: return 8309;
				case  8308: return 8307;
				case  8309: return 8306;

				// Same pattern as the 20101 TurnRight cases with 11500 subtracted, for example
				// 8601 → 8608 as 20101 → 20108.
				case  8601: return 8608;
				case  8602: return 8604;
				case  8603: return 8612;
				case  8604: return 8601;
				case  8605: return 8609;
				case  8606: return 8605;
				case  8607: return 8613;
				case  8608: return 8602;
				case  8609: return 8610;
				case  8610: return 8606;
				case  8611: return 8614;
				case  8612: return 8603;
				case  8613: return 8611;
				case  8614: return 8607;

				// The collapse cases match TurnLeft one for one, so turning either way from, for
				// example, 102 gives 20000.
				case 94: return 0;
				case 102: return 20000;
				case 2308: return 20001;
				case 77: return 0;
				case 85: return 0;
				case 2325: return 20001;
				case 2333: return 20001;
				case 144: return 0;
				case 152: return 0;
				case 160: return 0;
				case 168: return 20000;

				case 2408: return 20002;
				case 2416: return 20002;
				case 2424: return 20002;

				case 111: return 20000;
				case 119: return 0;
				case 127: return 0;
				case 135: return 0;

				case 2441: return 2433;
				case 2449: return 20002;
				case 2457: return 20002;
				case 2465: return 20002;
			}
			// Unlisted codes pass through unchanged, as in TurnLeft.
			return block;
		}

		/// <summary>
		/// Gives the code two quarter turns away in a single lookup, matching two TurnLeft calls
		/// for every cyclic group. Codes that return to themselves after two quarter turns, such as
		/// the swapping pairs, have no case and pass through. It also swaps 94 ↔ 77 and 2308 ↔
		/// 2325, and shifts four 18-code ranges by offset arithmetic; TurnLeft and TurnRight leave
		/// those ranges unchanged.
		/// </summary>
		static internal Int16 Turn180(Int16 block)
		{
			switch (block)
			{
				// Pairs each code with the one two steps along its left cycle, for example 20101 ↔
				// 20102 and 20105 ↔ 20110. 20103 and 20112 have no case because two swaps bring
				// each back to itself.
				case  20101: return 20102;
				case  20102: return 20101;
				case  20104: return 20108;
				case  20105: return 20110;
				case  20106: return 20109;
				case  20107: return 20111;
				case  20108: return 20104;
				case  20109: return 20106;
				case  20110: return 20105;
				case  20111: return 20107;
				case  20113: return 20114;
				case  20114: return 20113;
				case  20301: return 20302;
				case  20302: return 20301;
				case  20304: return 20308;
				case  20305: return 20310;
				case  20306: return 20309;
				case  20307: return 20311;
				case  20308: return 20304;
				case  20309: return 20306;
				case  20310: return 20305;
				case  20311: return 20307;
				case  20313: return 20314;
				case  20314: return 20313;
				// 20600 ↔ 20601 and 20602 ↔ 20603 are the opposite members of the first four-step
				// cycle; 20604 to 20607 pair the same way.
				case  20600: return 20601;
				case  20601: return 20600;
				case  20602: return 20603;
				case  20603: return 20602;
				case  20604: return 20605;
				case  20605: return 20604;
				case  20606: return 20607;
				case  20607: return 20606;

				// 21404 ↔ 21406 and 21405 ↔ 21407 are opposite points of the step-by-one cycle.
				// 21416, 21417, 21422 and 21423 have no case, because they only swap on a quarter
				// turn.
				case  21404: return 21406;
				case  21405: return 21407;
				case  21406: return 21404;
				case  21407: return 21405;
				case  21408: return 21410;
				case  21409: return 21411;
				case  21410: return 21408;
				case  21411: return 21409;
				case  21412: return 21415;
				case  21413: return 21414;
				case  21414: return 21413;
				case  21415: return 21412;
				case  21418: return 21419;
				case  21419: return 21418;
				case  21420: return 21421;
				case  21421: return 21420;

				// 21603 ↔ 21604 and 21606 ↔ 21610 are opposite points of the first cycle. 21605
				// and 21614 are absent, like the other swapping pairs.
				case  21603: return 21604;
				case  21604: return 21603;
				case  21606: return 21610;
				case  21607: return 21612;
				case  21608: return 21611;
				case  21609: return 21613;
				case  21610: return 21606;
				case  21611: return 21608;
				case  21612: return 21607;
				case  21613: return 21609;
				case  21615: return 21616;
				case  21616: return 21615;

				// Turn180 swaps 3335 with 3352 (and 3635 with 3652) instead of collapsing them,
				// while 3327 and 3344 collapse as in the quarter turns. For these codes one
				// Turn180 therefore differs from two TurnLeft calls: TurnLeft twice from 3335
				// gives 3300.
				case  3327: return 3300;
				case  3335: return 3352;
				case  3344: return 20000;
				case  3352: return 3335;
				case  3627: return 3600;
				case  3635: return 3652;
				case  3644: return 20000;
				case  3652: return 3635;

				// 4080 ↔ 4098 and 4089 ↔ 4107: codes 18 apart, at opposite points of the step-of-9
				// cycle.
				case  4080: return 4098;
				case  4089: return 4107;
				case  4098: return 4080;
				case  4107: return 4089;
				case  4116: return 4134;
				case  4125: return 4143;
				case  4134: return 4116;
				case  4143: return 4125;

				// 4008 ↔ 4035, 4044 ↔ 4071, 4017 ↔ 4026 and 4053 ↔ 4062; each pair sits at
				// opposite points of one of the two interleaved cycles.
				case  4008: return 4035;
				case  4017: return 4026;
				case  4026: return 4017;
				case  4035: return 4008;
				case  4044: return 4071;
				case  4053: return 4062;
				case  4062: return 4053;
				case  4071: return 4044;

				case  4380: return 4398;
				case  4389: return 4407;
				case  4398: return 4380;
				case  4407: return 4389;
				case  4416: return 4434;
				case  4425: return 4443;
				case  4434: return 4416;
				case  4443: return 4425;

				case  4308: return 4335;
				case  4317: return 4326;
				case  4326: return 4317;
				case  4335: return 4308;
				case  4344: return 4371;
				case  4353: return 4362;
				case  4362: return 4353;
				case  4371: return 4344;

				case  4680: return 4698;
				case  4689: return 4707;
				case  4698: return 4680;
				case  4707: return 4689;
				case  4716: return 4734;
				case  4725: return 4743;
				case  4734: return 4716;
				case  4743: return 4725;

				// Includes 4770 ↔ 4779 and 4752 ↔ 4761 for the interleaved third cycle, alongside
				// the 4008 pattern shifted by 600.
				case  4608: return 4635;
				case  4617: return 4626;
				case  4770: return 4779;
				case  4626: return 4617;
				case  4635: return 4608;
				case  4779: return 4770;
				case  4644: return 4671;
				case  4653: return 4662;
				case  4752: return 4761;
				case  4662: return 4653;
				case  4671: return 4644;
				case  4761: return 4752;

				// 5880 ↔ 5889 and 5896 ↔ 5905 cover the extra cycle; the rest follow the 4008
				// pattern shifted by 1800.
				case  5808: return 5835;
				case  5817: return 5826;
				case  5880: return 5889;
				case  5826: return 5817;
				case  5835: return 5808;
				case  5889: return 5880;
				case  5844: return 5871;
				case  5853: return 5862;
				case  5896: return 5905;
				case  5862: return 5853;
				case  5871: return 5844;
				case  5905: return 5896;

				// Each of the four cycles yields two pairs, for example 6008 ↔ 6059 and 6076 ↔
				// 6127 from the cycle 6008 → 6076 → 6059 → 6127.
				case  6008: return 6059;
				case  6016: return 6067;
				case  6025: return 6042;
				case  6033: return 6050;
				case  6042: return 6025;
				case  6050: return 6033;
				case  6059: return 6008;
				case  6067: return 6016;
				case  6076: return 6127;
				case  6084: return 6135;
				case  6093: return 6110;
				case  6101: return 6118;
				case  6110: return 6093;
				case  6118: return 6101;
				case  6127: return 6076;
				case  6135: return 6084;

				// Mirrors the 6008 block shifted by 161, so 6169 ↔ 6220 corresponds to 6008 ↔
				// 6059.
				case  6169: return 6220;
				case  6177: return 6228;
				case  6186: return 6203;
				case  6194: return 6211;
				case  6203: return 6186;
				case  6211: return 6194;
				case  6220: return 6169;
				case  6228: return 6177;
				case  6237: return 6288;
				case  6245: return 6296;
				case  6254: return 6271;
				case  6262: return 6279;
				case  6271: return 6254;
				case  6279: return 6262;
				case  6288: return 6237;
				case  6296: return 6245;

				// 7308 ↔ 7317 and 7326 ↔ 7335; the 7508 block below is the same shifted by 200.
				case  7308: return 7317;
				case  7317: return 7308;
				case  7326: return 7335;
				case  7335: return 7326;
				case  7345: return 7354;
				case  7354: return 7345;
				case  7363: return 7372;
				case  7372: return 7363;

				case  7508: return 7517;
				case  7517: return 7508;
				case  7526: return 7535;
				case  7535: return 7526;
				case  7545: return 7554;
				case  7554: return 7545;
				case  7563: return 7572;
				case  7572: return 7563;

				// n ↔ n+1 and n+2 ↔ n+3 for each run starting at 8100, 8107, 8114 and 8121. The
				// swapping codes 8104 to 8106 and 8128 to 8139 have no case.
				case  8100: return 8101;
				case  8101: return 8100;
				case  8102: return 8103;
				case  8103: return 8102;
				case  8107: return 8108;
				case  8108: return 8107;
				case  8109: return 8110;
				case  8110: return 8109;
				case  8114: return 8115;
				case  8115: return 8114;
				case  8116: return 8117;
				case  8117: return 8116;
				case  8121: return 8122;
				case  8122: return 8121;
				case  8123: return 8124;
				case  8124: return 8123;

				// 8302 ↔ 8305 and 8303 ↔ 8304. 8300 and 8301 swap on a quarter turn, so they are
				// absent here.
				case  8302: return 8305;
				case  8303: return 8304;
				case  8304: return 8303;
				case  8305: return 8302;
				case  8306: return 8307;
				case  8307: return 8306;
				case  8308: return 8309;
				case  8309: return 8308;

				// Same pattern as the 20101 cases with 11500 subtracted: 8601 ↔ 8602, 8604 ↔ 8608,
				// and so on.
				case  8601: return 8602;
				case  8602: return 8601;
				case  8604: return 8608;
				case  8605: return 8610;
				case  8606: return 8609;
				case  8607: return 8611;
				case  8608: return 8604;
				case  8609: return 8606;
				case  8610: return 8605;
				case  8611: return 8607;
				case  8613: return 8614;
				case  8614: return 8613;

				// TurnLeft and TurnRight send both 94 and 77 to 0, and both 2308 and 2325 to
				// 20001; Turn180 instead swaps these two pairs. 85, 2333 and the other low codes
				// still collapse.
				case 94: return 77;
				case 102: return 20000;
				case 2308: return 2325;
				case 77: return 94;
				case 85: return 0;
				case 2325: return 2308;
				case 2333: return 20001;
				case 144: return 0;
				case 152: return 0;
				case 160: return 0;
				case 168: return 20000;

				case 2408: return 20002;
				case 2416: return 20002;
				case 2424: return 20002;

				case 111: return 20000;
				case 119: return 0;
				case 127: return 0;
				case 135: return 0;

				case 2441: return 2433;
				case 2449: return 20002;
				case 2457: return 20002;
				case 2465: return 20002;

				// Maps 6709..6717 onto 6718..6726 by keeping the offset from the start of the
				// range; for example, 6712 → 6718 + 3 = 6721. The cast back to Int16 is needed
				// because C# arithmetic on short yields int. 6700..6708 have no case and stay
				// unchanged.
				case 6709:	case 6710:	case 6711:	case 6712:	case 6713:	case 6714:	case 6715:	case 6716:	case 6717:
					return (Int16)(6718 + (block - 6709));
				// The reverse shift, so 6721 → 6709 + 3 = 6712, and applying Turn180 twice returns
				// the original code for the whole range.
				case 6718:	case 6719:	case 6720:	case 6721:	case 6722:	case 6723:	case 6724:	case 6725:	case 6726:
					return (Int16)(6709 + (block - 6718));

				// The 6800, 6900 and 7000 blocks repeat the same two-way shift of 9 within their
				// own hundreds, for example 6815 ↔ 6824.
				case 6809:	case 6810:	case 6811:	case 6812:	case 6813:	case 6814:	case 6815:	case 6816:	case 6817:
					return (Int16)(6818 + (block - 6809));
				case 6818:	case 6819:	case 6820:	case 6821:	case 6822:	case 6823:	case 6824:	case 6825:	case 6826:
					return (Int16)(6809 + (block - 6818));

				case 6909:	case 6910:	case 6911:	case 6912:	case 6913:	case 6914:	case 6915:	case 6916:	case 6917:
					return (Int16)(6918 + (block - 6909));
				case 6918:	case 6919:	case 6920:	case 6921:	case 6922:	case 6923:	case 6924:	case 6925:	case 6926:
					return (Int16)(6909 + (block - 6918));

				case 7009:	case 7010:	case 7011:	case 7012:	case 7013:	case 7014:	case 7015:	case 7016:	case 7017:
					return (Int16)(7018 + (block - 7009));
				case 7018:	case 7019:	case 7020:	case 7021:	case 7022:	case 7023:	case 7024:	case 7025:	case 7026:
					return (Int16)(7009 + (block - 7018));
			}
			// Unlisted codes come back unchanged, including every code that the quarter-turn
			// functions treat as a swapping pair.
			return block;
		}

		/// <summary>
		/// Lookup table that answers Test(code) with a small class number. Most entries stay 0;
		/// Init sets whole ranges to 2 and then gives chosen single codes other values.
		/// </summary>
		static internal class DoSomething
		{
			/// <summary>
			/// Null until Init runs, so a Test call before Init throws NullReferenceException.
			/// </summary>
			static short[] TestDoSomething;
			/// <summary>
			/// Fills the table in two passes whose order matters. First, loops set whole ranges to
			/// 2; then single assignments overwrite chosen codes, some of which lie inside those
			/// ranges. For example, 7308 first gets 2 from the 7300..7371 loop and later 34, so
			/// moving a single assignment above its range loop would lose its value.
			/// </summary>
			static internal void Init()
			{
				// 22123 slots cover codes 0 through 22122, the highest index any of the seven
				// tables writes. A Test call with a larger short index throws
				// IndexOutOfRangeException.
				TestDoSomething = new short[22123];
				// Loop counters are short to match the element type. The runs skip single codes
				// such as 8, 32 and 41, which get their own values later.
				for (short k = 33; k <= 40; k++) { TestDoSomething[k] = 2; }
				for (short k = 42; k <= 48; k++) { TestDoSomething[k] = 2; }
				for (short k = 1; k <= 7; k++) { TestDoSomething[k] = 2; }
				for (short k = 9; k <= 15; k++) { TestDoSomething[k] = 2; }
				for (short k = 17; k <= 23; k++) { TestDoSomething[k] = 2; }
				for (short k = 25; k <= 31; k++) { TestDoSomething[k] = 2; }
				for (short k = 51; k <= 58; k++) { TestDoSomething[k] = 2; }
				for (short k = 60; k <= 66; k++) { TestDoSomething[k] = 2; }

				// These runs are not in numeric order and leave gaps such as 176, 186 and 195,
				// which are set individually below. Their order does not matter, because every
				// range writes the same value.
				for (short k = 187; k <= 194; k++) { TestDoSomething[k] = 2; }
				for (short k = 196; k <= 202; k++) { TestDoSomething[k] = 2; }
				for (short k = 169; k <= 175; k++) { TestDoSomething[k] = 2; }
				for (short k = 178; k <= 185; k++) { TestDoSomething[k] = 2; }

				for (short k = 536; k <= 543; k++) { TestDoSomething[k] = 2; }
				for (short k = 545; k <= 551; k++) { TestDoSomething[k] = 2; }
				for (short k = 500; k <= 506; k++) { TestDoSomething[k] = 2; }
				for (short k = 509; k <= 515; k++) { TestDoSomething[k] = 2; }
				for (short k = 518; k <= 524; k++) { TestDoSomething[k] = 2; }
				for (short k = 527; k <= 533; k++) { TestDoSomething[k] = 2; }

				for (short k = 572; k <= 579; k++) { TestDoSomething[k] = 2; }
				for (short k = 581; k <= 587; k++) { TestDoSomething[k] = 2; }
				for (short k = 554; k <= 560; k++) { TestDoSomething[k] = 2; }
				for (short k = 563; k <= 570; k++) { TestDoSomething[k] = 2; }

				for (short k = 736; k <= 743; k++) { TestDoSomething[k] = 2; }
				for (short k = 745; k <= 751; k++) { TestDoSomething[k] = 2; }
				for (short k = 700; k <= 706; k++) { TestDoSomething[k] = 2; }
				for (short k = 709; k <= 715; k++) { TestDoSomething[k] = 2; }
				for (short k = 718; k <= 724; k++) { TestDoSomething[k] = 2; }
				for (short k = 727; k <= 733; k++) { TestDoSomething[k] = 2; }

				for (short k = 772; k <= 779; k++) { TestDoSomething[k] = 2; }
				for (short k = 781; k <= 787; k++) { TestDoSomething[k] = 2; }
				for (short k = 754; k <= 760; k++) { TestDoSomething[k] = 2; }
				for (short k = 763; k <= 770; k++) { TestDoSomething[k] = 2; }

				for (short k = 1133; k <= 1140; k++) { TestDoSomething[k] = 2; }
				for (short k = 1142; k <= 1148; k++) { TestDoSomething[k] = 2; }
				for (short k = 1101; k <= 1107; k++) { TestDoSomething[k] = 2; }
				for (short k = 1109; k <= 1115; k++) { TestDoSomething[k] = 2; }
				for (short k = 1117; k <= 1123; k++) { TestDoSomething[k] = 2; }
				for (short k = 1125; k <= 1131; k++) { TestDoSomething[k] = 2; }

				for (short k = 1169; k <= 1176; k++) { TestDoSomething[k] = 2; }
				for (short k = 1178; k <= 1184; k++) { TestDoSomething[k] = 2; }
				for (short k = 1151; k <= 1157; k++) { TestDoSomething[k] = 2; }
				for (short k = 1160; k <= 1167; k++) { TestDoSomething[k] = 2; }

				for (short k = 1337; k <= 1344; k++) { TestDoSomething[k] = 2; }
				for (short k = 1346; k <= 1353; k++) { TestDoSomething[k] = 2; }
				for (short k = 1355; k <= 1362; k++) { TestDoSomething[k] = 2; }
				for (short k = 1364; k <= 1371; k++) { TestDoSomething[k] = 2; }
				for (short k = 1301; k <= 1308; k++) { TestDoSomething[k] = 2; }
				for (short k = 1310; k <= 1317; k++) { TestDoSomething[k] = 2; }
				for (short k = 1319; k <= 1326; k++) { TestDoSomething[k] = 2; }
				for (short k = 1328; k <= 1335; k++) { TestDoSomething[k] = 2; }

				for (short k = 1533; k <= 1540; k++) { TestDoSomething[k] = 2; }
				for (short k = 1542; k <= 1548; k++) { TestDoSomething[k] = 2; }
				for (short k = 1501; k <= 1507; k++) { TestDoSomething[k] = 2; }
				for (short k = 1509; k <= 1515; k++) { TestDoSomething[k] = 2; }
				for (short k = 1517; k <= 1523; k++) { TestDoSomething[k] = 2; }
				for (short k = 1525; k <= 1531; k++) { TestDoSomething[k] = 2; }

				for (short k = 1569; k <= 1576; k++) { TestDoSomething[k] = 2; }
				for (short k = 1578; k <= 1584; k++) { TestDoSomething[k] = 2; }
				for (short k = 1551; k <= 1557; k++) { TestDoSomething[k] = 2; }
				for (short k = 1560; k <= 1567; k++) { TestDoSomething[k] = 2; }

				for (short k = 336; k <= 343; k++) { TestDoSomething[k] = 2; }
				for (short k = 345; k <= 351; k++) { TestDoSomething[k] = 2; }
				for (short k = 300; k <= 306; k++) { TestDoSomething[k] = 2; }
				for (short k = 309; k <= 315; k++) { TestDoSomething[k] = 2; }
				for (short k = 318; k <= 324; k++) { TestDoSomething[k] = 2; }
				for (short k = 327; k <= 333; k++) { TestDoSomething[k] = 2; }

				for (short k = 372; k <= 379; k++) { TestDoSomething[k] = 2; }
				for (short k = 381; k <= 387; k++) { TestDoSomething[k] = 2; }
				for (short k = 354; k <= 360; k++) { TestDoSomething[k] = 2; }
				for (short k = 363; k <= 370; k++) { TestDoSomething[k] = 2; }

				for (short k = 1737; k <= 1744; k++) { TestDoSomething[k] = 2; }
				for (short k = 1746; k <= 1752; k++) { TestDoSomething[k] = 2; }
				for (short k = 1701; k <= 1707; k++) { TestDoSomething[k] = 2; }
				for (short k = 1710; k <= 1716; k++) { TestDoSomething[k] = 2; }
				for (short k = 1719; k <= 1725; k++) { TestDoSomething[k] = 2; }
				for (short k = 1728; k <= 1734; k++) { TestDoSomething[k] = 2; }

				for (short k = 1773; k <= 1780; k++) { TestDoSomething[k] = 2; }
				for (short k = 1782; k <= 1788; k++) { TestDoSomething[k] = 2; }
				for (short k = 1755; k <= 1761; k++) { TestDoSomething[k] = 2; }
				for (short k = 1764; k <= 1771; k++) { TestDoSomething[k] = 2; }

				for (short k = 1937; k <= 1944; k++) { TestDoSomething[k] = 2; }
				for (short k = 1946; k <= 1952; k++) { TestDoSomething[k] = 2; }
				for (short k = 1901; k <= 1907; k++) { TestDoSomething[k] = 2; }
				for (short k = 1910; k <= 1916; k++) { TestDoSomething[k] = 2; }
				for (short k = 1919; k <= 1925; k++) { TestDoSomething[k] = 2; }
				for (short k = 1928; k <= 1934; k++) { TestDoSomething[k] = 2; }

				for (short k = 1973; k <= 1980; k++) { TestDoSomething[k] = 2; }
				for (short k = 1982; k <= 1988; k++) { TestDoSomething[k] = 2; }
				for (short k = 1955; k <= 1961; k++) { TestDoSomething[k] = 2; }
				for (short k = 1964; k <= 1971; k++) { TestDoSomething[k] = 2; }

				for (short k = 933; k <= 940; k++) { TestDoSomething[k] = 2; }
				for (short k = 942; k <= 948; k++) { TestDoSomething[k] = 2; }
				for (short k = 901; k <= 907; k++) { TestDoSomething[k] = 2; }
				for (short k = 909; k <= 915; k++) { TestDoSomething[k] = 2; }
				for (short k = 917; k <= 923; k++) { TestDoSomething[k] = 2; }
				for (short k = 925; k <= 931; k++) { TestDoSomething[k] = 2; }

				for (short k = 969; k <= 976; k++) { TestDoSomething[k] = 2; }
				for (short k = 978; k <= 984; k++) { TestDoSomething[k] = 2; }
				for (short k = 951; k <= 957; k++) { TestDoSomething[k] = 2; }
				for (short k = 960; k <= 967; k++) { TestDoSomething[k] = 2; }

				// The 4000, 4300, 4600, 4900 and 5800 blocks each use eight runs of eight codes
				// separated by single gaps, for example 4000..4007 and 4009..4016, which leaves
				// 4008 free for a later single assignment.
				for (short k = 4018; k <= 4025; k++) { TestDoSomething[k] = 2; }
				for (short k = 4027; k <= 4034; k++) { TestDoSomething[k] = 2; }
				for (short k = 4000; k <= 4007; k++) { TestDoSomething[k] = 2; }
				for (short k = 4009; k <= 4016; k++) { TestDoSomething[k] = 2; }
				for (short k = 4036; k <= 4043; k++) { TestDoSomething[k] = 2; }
				for (short k = 4045; k <= 4052; k++) { TestDoSomething[k] = 2; }
				for (short k = 4054; k <= 4061; k++) { TestDoSomething[k] = 2; }
				for (short k = 4063; k <= 4070; k++) { TestDoSomething[k] = 2; }

				for (short k = 4318; k <= 4325; k++) { TestDoSomething[k] = 2; }
				for (short k = 4327; k <= 4334; k++) { TestDoSomething[k] = 2; }
				for (short k = 4300; k <= 4307; k++) { TestDoSomething[k] = 2; }
				for (short k = 4309; k <= 4316; k++) { TestDoSomething[k] = 2; }
				for (short k = 4336; k <= 4343; k++) { TestDoSomething[k] = 2; }
				for (short k = 4345; k <= 4352; k++) { TestDoSomething[k] = 2; }
				for (short k = 4354; k <= 4361; k++) { TestDoSomething[k] = 2; }
				for (short k = 4363; k <= 4370; k++) { TestDoSomething[k] = 2; }

				for (short k = 4618; k <= 4625; k++) { TestDoSomething[k] = 2; }
				for (short k = 4627; k <= 4634; k++) { TestDoSomething[k] = 2; }
				for (short k = 4600; k <= 4607; k++) { TestDoSomething[k] = 2; }
				for (short k = 4609; k <= 4616; k++) { TestDoSomething[k] = 2; }
				for (short k = 4636; k <= 4643; k++) { TestDoSomething[k] = 2; }
				for (short k = 4645; k <= 4652; k++) { TestDoSomething[k] = 2; }
				for (short k = 4654; k <= 4661; k++) { TestDoSomething[k] = 2; }
				for (short k = 4663; k <= 4670; k++) { TestDoSomething[k] = 2; }

				for (short k = 4771; k <= 4778; k++) { TestDoSomething[k] = 2; }
				for (short k = 4762; k <= 4769; k++) { TestDoSomething[k] = 2; }
				for (short k = 4744; k <= 4751; k++) { TestDoSomething[k] = 2; }
				for (short k = 4753; k <= 4760; k++) { TestDoSomething[k] = 2; }

				for (short k = 5818; k <= 5825; k++) { TestDoSomething[k] = 2; }
				for (short k = 5827; k <= 5834; k++) { TestDoSomething[k] = 2; }
				for (short k = 5800; k <= 5807; k++) { TestDoSomething[k] = 2; }
				for (short k = 5809; k <= 5816; k++) { TestDoSomething[k] = 2; }
				for (short k = 5836; k <= 5843; k++) { TestDoSomething[k] = 2; }
				for (short k = 5845; k <= 5852; k++) { TestDoSomething[k] = 2; }
				for (short k = 5854; k <= 5861; k++) { TestDoSomething[k] = 2; }
				for (short k = 5863; k <= 5870; k++) { TestDoSomething[k] = 2; }

				// The 6000 and 6161 blocks use runs of 16, twice the usual length, and still leave
				// single gaps such as 6016, 6033 and 6050, which get their own values below.
				for (short k = 6034; k <= 6049; k++) { TestDoSomething[k] = 2; }
				for (short k = 6051; k <= 6066; k++) { TestDoSomething[k] = 2; }
				for (short k = 6000; k <= 6015; k++) { TestDoSomething[k] = 2; }
				for (short k = 6017; k <= 6032; k++) { TestDoSomething[k] = 2; }
				for (short k = 6068; k <= 6083; k++) { TestDoSomething[k] = 2; }
				for (short k = 6085; k <= 6100; k++) { TestDoSomething[k] = 2; }
				for (short k = 6102; k <= 6117; k++) { TestDoSomething[k] = 2; }
				for (short k = 6119; k <= 6134; k++) { TestDoSomething[k] = 2; }

				for (short k = 6195; k <= 6210; k++) { TestDoSomething[k] = 2; }
				for (short k = 6212; k <= 6227; k++) { TestDoSomething[k] = 2; }
				for (short k = 6161; k <= 6176; k++) { TestDoSomething[k] = 2; }
				for (short k = 6178; k <= 6193; k++) { TestDoSomething[k] = 2; }
				for (short k = 6229; k <= 6244; k++) { TestDoSomething[k] = 2; }
				for (short k = 6246; k <= 6261; k++) { TestDoSomething[k] = 2; }
				for (short k = 6263; k <= 6278; k++) { TestDoSomething[k] = 2; }
				for (short k = 6280; k <= 6295; k++) { TestDoSomething[k] = 2; }

				for (short k = 4918; k <= 4925; k++) { TestDoSomething[k] = 2; }
				for (short k = 4927; k <= 4934; k++) { TestDoSomething[k] = 2; }
				for (short k = 4900; k <= 4907; k++) { TestDoSomething[k] = 2; }
				for (short k = 4909; k <= 4916; k++) { TestDoSomething[k] = 2; }
				for (short k = 4936; k <= 4943; k++) { TestDoSomething[k] = 2; }
				for (short k = 4945; k <= 4952; k++) { TestDoSomething[k] = 2; }
				for (short k = 4954; k <= 4961; k++) { TestDoSomething[k] = 2; }
				for (short k = 4963; k <= 4970; k++) { TestDoSomething[k] = 2; }

				// 103..133 and 136..166 are 31 codes each. The codes around them, 101, 134 and
				// 167, get separate values below.
				for (short k = 3319; k <= 3333; k++) { TestDoSomething[k] = 2; }
				for (short k = 3336; k <= 3350; k++) { TestDoSomething[k] = 2; }
				for (short k = 3619; k <= 3633; k++) { TestDoSomething[k] = 2; }
				for (short k = 3636; k <= 3650; k++) { TestDoSomething[k] = 2; }
				for (short k = 69; k <= 83; k++) { TestDoSomething[k] = 2; }
				for (short k = 86; k <= 100; k++) { TestDoSomething[k] = 2; }
				for (short k = 103; k <= 133; k++) { TestDoSomething[k] = 2; }
				for (short k = 136; k <= 166; k++) { TestDoSomething[k] = 2; }

				// One range covers 4072..4142. That includes 4080, 4089 and the other nine-apart
				// codes up to 4134, which are later set to 8, so only codes not reassigned keep 2.
				for (short k = 4072; k <= 4142; k++) { TestDoSomething[k] = 2; }

				for (short k = 4372; k <= 4442; k++) { TestDoSomething[k] = 2; }

				for (short k = 4672; k <= 4742; k++) { TestDoSomething[k] = 2; }
				
				for (short k = 2162; k <= 2176; k++) { TestDoSomething[k] = 2; }

				for (short k = 2100; k <= 2115; k++) { TestDoSomething[k] = 2; }        // bulletmark
				for (short k = 2136; k <= 2150; k++) { TestDoSomething[k] = 2; }
				for (short k = 2118; k <= 2125; k++) { TestDoSomething[k] = 2; }        // bulletmark
				for (short k = 2127; k <= 2134; k++) { TestDoSomething[k] = 2; }
				for (short k = 2153; k <= 2160; k++) { TestDoSomething[k] = 2; }

				for (short k = 5906; k <= 5921; k++) { TestDoSomething[k] = 2; }

				for (short k = 6136; k <= 6159; k++) { TestDoSomething[k] = 2; }

				for (short k = 6331; k <= 6354; k++) { TestDoSomething[k] = 2; }

				for (short k = 4972; k <= 4987; k++) { TestDoSomething[k] = 2; }

				for (short k = 987; k <= 993; k++) { TestDoSomething[k] = 2; }

				for (short k = 3301; k <= 3307; k++) { TestDoSomething[k] = 2; }

				for (short k = 3601; k <= 3607; k++) { TestDoSomething[k] = 2; }

				// 3000..3039 is a run of 40 codes. 3008, 3016, 3024 and 3032 inside it become 33
				// later, and 3040 just after it becomes 12.
				for (short k = 3000; k <= 3039; k++) { TestDoSomething[k] = 2; }

				for (short k = 2300; k <= 2315; k++) { TestDoSomething[k] = 2; }        // BoulderA & PlayA
				for (short k = 2317; k <= 2331; k++) { TestDoSomething[k] = 2; }        // BoulderA & BombA
				for (short k = 2400; k <= 2431; k++) { TestDoSomething[k] = 2; }        // BoulderS & PlayA
				for (short k = 2433; k <= 2463; k++) { TestDoSomething[k] = 2; }        // BoulderS & BombA

				for (short k = 5872; k <= 5879; k++) { TestDoSomething[k] = 2; }
				for (short k = 5881; k <= 5888; k++) { TestDoSomething[k] = 2; }
				for (short k = 5890; k <= 5895; k++) { TestDoSomething[k] = 2; }
				for (short k = 5897; k <= 5904; k++) { TestDoSomething[k] = 2; }

				for (short k = 6297; k <= 6304; k++) { TestDoSomething[k] = 2; }
				for (short k = 6306; k <= 6313; k++) { TestDoSomething[k] = 2; }
				for (short k = 6315; k <= 6320; k++) { TestDoSomething[k] = 2; }
				for (short k = 6322; k <= 6329; k++) { TestDoSomething[k] = 2; }

				for (short k = 4144; k <= 4149; k++) { TestDoSomething[k] = 2; }
				for (short k = 1187; k <= 1192; k++) { TestDoSomething[k] = 2; }
				for (short k = 1587; k <= 1592; k++) { TestDoSomething[k] = 2; }
				for (short k = 4444; k <= 4449; k++) { TestDoSomething[k] = 2; }
				for (short k = 4989; k <= 4994; k++) { TestDoSomething[k] = 2; }

				for (short k = 7100; k <= 7107; k++) { TestDoSomething[k] = 2; }        // button
				for (short k = 7200; k <= 7207; k++) { TestDoSomething[k] = 2; }

				// 599..606 and the matching 799 and 399 runs get 2, and the codes right after
				// them, 607, 807 and 407, are set to 1 below.
				for (short k = 599; k <= 606; k++) { TestDoSomething[k] = 2; }
				for (short k = 799; k <= 806; k++) { TestDoSomething[k] = 2; }
				for (short k = 399; k <= 406; k++) { TestDoSomething[k] = 2; }

				for (short k = 1807; k <= 1814; k++) { TestDoSomething[k] = 2; }

				for (short k = 1998; k <= 2005; k++) { TestDoSomething[k] = 2; }

				for (short k = 3049; k <= 3056; k++) { TestDoSomething[k] = 2; }

				for (short k = 7800; k <= 7807; k++) { TestDoSomething[k] = 2; }
				for (short k = 7809; k <= 7816; k++) { TestDoSomething[k] = 2; }
				for (short k = 7818; k <= 7825; k++) { TestDoSomething[k] = 2; }
				for (short k = 7827; k <= 7834; k++) { TestDoSomething[k] = 2; }
				for (short k = 7836; k <= 7843; k++) { TestDoSomething[k] = 2; }
				for (short k = 7845; k <= 7852; k++) { TestDoSomething[k] = 2; }
				for (short k = 7854; k <= 7861; k++) { TestDoSomething[k] = 2; }
				for (short k = 7863; k <= 7870; k++) { TestDoSomething[k] = 2; }

				for (short k = 6502; k <= 6509; k++) { TestDoSomething[k] = 2; }
				for (short k = 6511; k <= 6518; k++) { TestDoSomething[k] = 2; }
				for (short k = 6524; k <= 6531; k++) { TestDoSomething[k] = 2; }
				for (short k = 6533; k <= 6540; k++) { TestDoSomething[k] = 2; }

				for (short k = 2700; k <= 2723; k++) { TestDoSomething[k] = 2; }
				for (short k = 2725; k <= 2748; k++) { TestDoSomething[k] = 2; }

				// Both 72-code ranges are partly reassigned near the end of Init; for example,
				// 7308 becomes 34 and 7336 becomes 41, and the 7500 block gets values 42 to 62.
				for (short k = 7300; k <= 7371; k++) { TestDoSomething[k] = 2; }
				for (short k = 7500; k <= 7571; k++) { TestDoSomething[k] = 2; }

				for (short k = 5262; k <= 5269; k++) { TestDoSomething[k] = 2; }
				for (short k = 5271; k <= 5278; k++) { TestDoSomething[k] = 2; }
				for (short k = 5280; k <= 5287; k++) { TestDoSomething[k] = 2; }
				for (short k = 5289; k <= 5296; k++) { TestDoSomething[k] = 2; }
				// 5100..5440 encloses most of the codes later given 20 or 21. It also encloses
				// 5279 and 5297, which end up as 1 because their single assignments come later.
				for (short k = 5100; k <= 5440; k++) { TestDoSomething[k] = 2; }

				for (short k = 5923; k <= 5930; k++) { TestDoSomething[k] = 2; }

				for (short k = 1798; k <= 1805; k++) { TestDoSomething[k] = 2; }
				
				for (short k = 3310; k <= 3317; k++) { TestDoSomething[k] = 2; }
				for (short k = 3610; k <= 3617; k++) { TestDoSomething[k] = 2; }

				for (short k = 8505; k <= 8511; k++) { TestDoSomething[k] = 2; }        // railgreen

				for (short k = 7209; k <= 7216; k++) { TestDoSomething[k] = 2; }        // pause

				for (short k = 8701; k <= 8708; k++) { TestDoSomething[k] = 2; }
				for (short k = 8710; k <= 8717; k++) { TestDoSomething[k] = 2; }

				// 5442..5548 gives 2 to the codes above 5440. 5450, 5459 and the other nine-apart
				// codes in that span are then set to 20.
				for (short k = 5442; k <= 5548; k++) { TestDoSomething[k] = 2; }

				for (short k = 8001; k <= 8006; k++) { TestDoSomething[k] = 2; }

				for (short k = 5932; k <= 5937; k++) { TestDoSomething[k] = 2; }

				for (short k = 6356; k <= 6361; k++) { TestDoSomething[k] = 2; }

				for (short k = 6363; k <= 6368; k++) { TestDoSomething[k] = 2; }

				// The single assignments start here. Many of their codes, such as 67 and 203, are
				// in no range, but some, such as 5279, overwrite a 2 from a range, so this section
				// has to stay after the loops.
				TestDoSomething[67] = 1;
				TestDoSomething[49] = 1;
				TestDoSomething[8] = 1;
				TestDoSomething[32] = 1;
				TestDoSomething[203] = 1;
				TestDoSomething[176] = 1;
				TestDoSomething[552] = 1;
				TestDoSomething[507] = 1;
				TestDoSomething[534] = 1;
				TestDoSomething[588] = 1;
				TestDoSomething[561] = 1;
				TestDoSomething[752] = 1;
				TestDoSomething[707] = 1;
				TestDoSomething[734] = 1;
				TestDoSomething[788] = 1;
				TestDoSomething[761] = 1;
				TestDoSomething[1149] = 1;
				TestDoSomething[1108] = 1;
				TestDoSomething[1132] = 1;
				TestDoSomething[1185] = 1;
				TestDoSomething[1158] = 1;
				TestDoSomething[1345] = 1;
				TestDoSomething[1372] = 1;
				TestDoSomething[1309] = 1;
				TestDoSomething[1336] = 1;
				TestDoSomething[1549] = 1;
				TestDoSomething[1508] = 1;
				TestDoSomething[1532] = 1;
				TestDoSomething[1585] = 1;
				TestDoSomething[1558] = 1;
				TestDoSomething[352] = 1;
				TestDoSomething[307] = 1;
				TestDoSomething[334] = 1;
				TestDoSomething[388] = 1;
				TestDoSomething[361] = 1;
				TestDoSomething[1753] = 1;
				TestDoSomething[1708] = 1;
				TestDoSomething[1735] = 1;
				TestDoSomething[1789] = 1;
				TestDoSomething[1762] = 1;
				TestDoSomething[1806] = 1;
				TestDoSomething[1953] = 1;
				TestDoSomething[1908] = 1;
				TestDoSomething[1935] = 1;
				TestDoSomething[1989] = 1;
				TestDoSomething[1962] = 1;
				TestDoSomething[949] = 1;
				TestDoSomething[908] = 1;
				TestDoSomething[932] = 1;
				TestDoSomething[985] = 1;
				TestDoSomething[958] = 1;

				TestDoSomething[4008] = 1;
				TestDoSomething[4035] = 1;
				TestDoSomething[4044] = 1;
				TestDoSomething[4071] = 1;

				TestDoSomething[4308] = 1;
				TestDoSomething[4335] = 1;
				TestDoSomething[4344] = 1;
				TestDoSomething[4371] = 1;

				TestDoSomething[5808] = 1;
				TestDoSomething[5835] = 1;
				TestDoSomething[5844] = 1;
				TestDoSomething[5871] = 1;

				TestDoSomething[6016] = 1;
				TestDoSomething[6067] = 1;
				TestDoSomething[6084] = 1;
				TestDoSomething[6135] = 1;
				TestDoSomething[6177] = 1;
				TestDoSomething[6228] = 1;
				TestDoSomething[6245] = 1;
				TestDoSomething[6296] = 1;

				TestDoSomething[4908] = 1;
				TestDoSomething[4935] = 1;
				TestDoSomething[4944] = 1;
				TestDoSomething[4971] = 1;

				TestDoSomething[2116] = 1;

				TestDoSomething[3351] = 1;
				TestDoSomething[3318] = 1;
				TestDoSomething[3651] = 1;
				TestDoSomething[3618] = 1;

				TestDoSomething[101] = 1;
				TestDoSomething[167] = 1;

				TestDoSomething[5931] = 1;

				TestDoSomething[5279] = 1;
				TestDoSomething[5297] = 1;

				TestDoSomething[7108] = 1;

				TestDoSomething[7208] = 1;

				TestDoSomething[607] = 1;
				TestDoSomething[807] = 1;
				TestDoSomething[407] = 1;

				TestDoSomething[1815] = 1;

				TestDoSomething[2006] = 1;

				TestDoSomething[3057] = 1;

				TestDoSomething[7808] = 1;
				TestDoSomething[7817] = 1;
				TestDoSomething[7844] = 1;
				TestDoSomething[7826] = 1;
				TestDoSomething[7835] = 1;
				TestDoSomething[7853] = 1;
				TestDoSomething[7862] = 1;
				TestDoSomething[7871] = 1;

				TestDoSomething[2724] = 1;

				// 2749 follows the 2725..2748 run with 40, and 2177 follows the 2162..2176 run
				// with 52.
				TestDoSomething[2749] = 40;
				TestDoSomething[2177] = 52;

				// These four codes get 51, while their 4000 and 4300 counterparts got 1 above. No
				// range covers them, so nothing earlier is overwritten.
				TestDoSomething[4608] = 51;
				TestDoSomething[4635] = 51;
				TestDoSomething[4644] = 51;
				TestDoSomething[4671] = 51;

				// All 16 codes 8600..8615 share the value 75 with 7217.
				for (short k = 8600; k <= 8615; k++) { TestDoSomething[k] = 75; }

				TestDoSomething[7217] = 75;

				// Code 0 maps to 4, so Test(0) does not return the 0 that unset codes give.
				TestDoSomething[0] = 4;
				TestDoSomething[41] = 4;
				TestDoSomething[84] = 36;
				TestDoSomething[134] = 36;
				TestDoSomething[16] = 4;
				TestDoSomething[24] = 4;
				TestDoSomething[59] = 4;
				TestDoSomething[195] = 4;
				TestDoSomething[186] = 4;

				// 590..598 and the listed codes share 3. The 790 and 390 blocks below use the same
				// offsets within their hundreds (90..98, 44, 16, 25, 80, 71) with 74 and 6.
				TestDoSomething[590] = 3;
				for (short k = 591; k <= 598; k++) TestDoSomething[k] = 3;
				TestDoSomething[544] = 3;
				TestDoSomething[516] = 3;
				TestDoSomething[525] = 3;
				TestDoSomething[2151] = 3;
				TestDoSomething[994] = 3;
				TestDoSomething[580] = 3;
				TestDoSomething[571] = 3;

				TestDoSomething[790] = 74;
				for (short k = 791; k <= 798; k++) TestDoSomething[k] = 74;
				TestDoSomething[744] = 74;
				TestDoSomething[716] = 74;
				TestDoSomething[725] = 74;
				TestDoSomething[780] = 74;
				TestDoSomething[771] = 74;

				TestDoSomething[390] = 6;
				for (short k = 391; k <= 398; k++) TestDoSomething[k] = 6;
				TestDoSomething[344] = 6;
				TestDoSomething[316] = 6;
				TestDoSomething[325] = 6;
				TestDoSomething[380] = 6;
				TestDoSomething[371] = 6;

				// The 1700, 1900, 1100, 1300 and 1500 blocks each give one value to a handful of
				// codes in their hundred: 45, 46, 5, 66 and 73 respectively.
				TestDoSomething[1700] = 45;
				TestDoSomething[1745] = 45;
				TestDoSomething[1717] = 45;
				TestDoSomething[1726] = 45;
				TestDoSomething[1781] = 45;
				TestDoSomething[1772] = 45;

				TestDoSomething[1900] = 46;
				TestDoSomething[1945] = 46;
				TestDoSomething[1917] = 46;
				TestDoSomething[1926] = 46;
				TestDoSomething[1981] = 46;
				TestDoSomething[1972] = 46;

				TestDoSomething[1100] = 5;
				TestDoSomething[1116] = 5;
				TestDoSomething[1124] = 5;
				TestDoSomething[1141] = 5;
				TestDoSomething[1177] = 5;
				TestDoSomething[1168] = 5;

				TestDoSomething[1300] = 66;
				TestDoSomething[1354] = 66;
				TestDoSomething[1363] = 66;
				TestDoSomething[1318] = 66;
				TestDoSomething[1327] = 66;

				TestDoSomething[1500] = 73;
				TestDoSomething[1516] = 73;
				TestDoSomething[1524] = 73;
				TestDoSomething[1541] = 73;
				TestDoSomething[1577] = 73;
				TestDoSomething[1568] = 73;

				// The four codes 3200..3203 share 7, and 3500..3503 share 53.
				TestDoSomething[3200] = 7;
				TestDoSomething[3201] = 7;
				TestDoSomething[3202] = 7;
				TestDoSomething[3203] = 7;

				TestDoSomething[3500] = 53;
				TestDoSomething[3501] = 53;
				TestDoSomething[3502] = 53;
				TestDoSomething[3503] = 53;

				// Twelve codes from 4017 to 4143 share 8. 4080 through 4134 lie inside the
				// 4072..4142 range, so this overwrites their 2.
				TestDoSomething[4017] = 8;
				TestDoSomething[4107] = 8;
				TestDoSomething[4116] = 8;
				TestDoSomething[4026] = 8;
				TestDoSomething[4089] = 8;
				TestDoSomething[4134] = 8;
				TestDoSomething[4053] = 8;
				TestDoSomething[4098] = 8;
				TestDoSomething[4143] = 8;
				TestDoSomething[4062] = 8;
				TestDoSomething[4080] = 8;
				TestDoSomething[4125] = 8;

				// The same twelve offsets in the 4300 block get 9. 4380 through 4434 overwrite the
				// 2 from the 4372..4442 range.
				TestDoSomething[4317] = 9;
				TestDoSomething[4407] = 9;
				TestDoSomething[4416] = 9;
				TestDoSomething[4326] = 9;
				TestDoSomething[4389] = 9;
				TestDoSomething[4434] = 9;
				TestDoSomething[4353] = 9;
				TestDoSomething[4398] = 9;
				TestDoSomething[4443] = 9;
				TestDoSomething[4362] = 9;
				TestDoSomething[4380] = 9;
				TestDoSomething[4425] = 9;

				// Sixteen codes in the 4600 block get 50, including the interleaved 4752, 4761,
				// 4770 and 4779.
				TestDoSomething[4617] = 50;
				TestDoSomething[4770] = 50;
				TestDoSomething[4707] = 50;
				TestDoSomething[4716] = 50;
				TestDoSomething[4626] = 50;
				TestDoSomething[4779] = 50;
				TestDoSomething[4689] = 50;
				TestDoSomething[4734] = 50;
				TestDoSomething[4653] = 50;
				TestDoSomething[4752] = 50;
				TestDoSomething[4698] = 50;
				TestDoSomething[4743] = 50;
				TestDoSomething[4662] = 50;
				TestDoSomething[4761] = 50;
				TestDoSomething[4680] = 50;
				TestDoSomething[4725] = 50;

				// 5922, which sits between the 5906..5921 and 5923..5930 ranges, shares 10 with
				// eight codes of the 5800 block.
				TestDoSomething[5922] = 10;
				TestDoSomething[5817] = 10;
				TestDoSomething[5826] = 10;
				TestDoSomething[5853] = 10;
				TestDoSomething[5862] = 10;
				TestDoSomething[5880] = 10;
				TestDoSomething[5889] = 10;
				TestDoSomething[5896] = 10;
				TestDoSomething[5905] = 10;

				// Fourteen codes share 72. 6160 and 6355 come right after the 6136..6159 and
				// 6331..6354 runs, and 6305, 6314, 6321 and 6330 fill the gaps between the 6297
				// runs.
				TestDoSomething[6160] = 72;
				TestDoSomething[6033] = 72;
				TestDoSomething[6050] = 72;
				TestDoSomething[6101] = 72;
				TestDoSomething[6118] = 72;
				TestDoSomething[6355] = 72;
				TestDoSomething[6194] = 72;
				TestDoSomething[6211] = 72;
				TestDoSomething[6262] = 72;
				TestDoSomething[6279] = 72;
				TestDoSomething[6305] = 72;
				TestDoSomething[6314] = 72;
				TestDoSomething[6321] = 72;
				TestDoSomething[6330] = 72;

				TestDoSomething[4988] = 11;
				
				TestDoSomething[4917] = 11;
				TestDoSomething[4926] = 11;
				TestDoSomething[4953] = 11;
				TestDoSomething[4962] = 11;
				
				// 2126 and 2135 follow the 2118..2125 and 2127..2134 runs, getting 12 and 24.
				TestDoSomething[2126] = 12;
				TestDoSomething[2135] = 24;

				TestDoSomething[3040] = 12;

				TestDoSomething[2161] = 13;

				TestDoSomething[900] = 14;
				TestDoSomething[941] = 14;
				TestDoSomething[916] = 14;
				TestDoSomething[924] = 14;
				TestDoSomething[977] = 14;
				TestDoSomething[968] = 14;

				TestDoSomething[3300] = 15;
				TestDoSomething[3308] = 15;
				TestDoSomething[3334] = 15;

				TestDoSomething[3600] = 54;
				TestDoSomething[3608] = 54;
				TestDoSomething[3634] = 54;

				for (short k = 3800; k <= 3807; k++) { TestDoSomething[k] = 16; }		// Amoeba
				for (short k = 3900; k <= 3907; k++) { TestDoSomething[k] = 16; }		// Amoeba

				// 2316, 2332, 2432 and 2464 are the codes just after the four commented runs
				// above. The two in the 2300 range get 17 and the two in the 2400 range get 18.
				TestDoSomething[2316] = 17;
				TestDoSomething[2332] = 17;
				TestDoSomething[2432] = 18;
				TestDoSomething[2464] = 18;

				for (short k = 2800; k <= 2808; k++) { TestDoSomething[k] = 19; }		// Unterbau
				for (short k = 2900; k <= 2908; k++) { TestDoSomething[k] = 47; }		// Schalter

				// Forty-eight single codes plus 20003 share 20. Almost all are nine apart inside
				// 5100..5549 and overwrite the 2 from the ranges above; 8709 and 20003 are the
				// exceptions.
				TestDoSomething[5216] = 20;
				TestDoSomething[5252] = 20;
				TestDoSomething[5225] = 20;
				TestDoSomething[5234] = 20;
				TestDoSomething[5243] = 20;
				TestDoSomething[5108] = 20;
				TestDoSomething[5117] = 20;
				TestDoSomething[5126] = 20;
				TestDoSomething[5135] = 20;
				TestDoSomething[5144] = 20;
				TestDoSomething[5153] = 20;
				TestDoSomething[5162] = 20;
				TestDoSomething[5171] = 20;
				TestDoSomething[5180] = 20;
				TestDoSomething[5189] = 20;
				TestDoSomething[5198] = 20;
				TestDoSomething[5207] = 20;
				TestDoSomething[5261] = 20;
				TestDoSomething[5270] = 20;
				TestDoSomething[5288] = 20;
				TestDoSomething[8709] = 20;
				TestDoSomething[5306] = 20;
				TestDoSomething[5315] = 20;
				TestDoSomething[5324] = 20;
				TestDoSomething[5333] = 20;
				TestDoSomething[5342] = 20;
				TestDoSomething[5351] = 20;
				TestDoSomething[5360] = 20;
				TestDoSomething[5369] = 20;
				TestDoSomething[5378] = 20;
				TestDoSomething[5387] = 20;
				TestDoSomething[5450] = 20;
				TestDoSomething[5459] = 20;
				TestDoSomething[5468] = 20;
				TestDoSomething[5477] = 20;
				TestDoSomething[5486] = 20;
				TestDoSomething[5495] = 20;
				TestDoSomething[5504] = 20;
				TestDoSomething[5513] = 20;
				TestDoSomething[5396] = 20;
				TestDoSomething[5405] = 20;
				TestDoSomething[5522] = 20;
				TestDoSomething[5531] = 20;
				TestDoSomething[5540] = 20;
				TestDoSomething[5549] = 20;
				TestDoSomething[5414] = 20;
				TestDoSomething[5423] = 20;
				TestDoSomething[5432] = 20;
				TestDoSomething[5441] = 20;
				// 20003 is the only code at or above 20000 that this table sets, so every other
				// code in that span returns 0 here.
				TestDoSomething[20003] = 20;

				// Twelve codes get 21: three groups of four (5106, 5115, 5124, 5133, then the same
				// shifted by 36 and by 72).
				TestDoSomething[5124] = 21;
				TestDoSomething[5133] = 21;
				TestDoSomething[5106] = 21;
				TestDoSomething[5115] = 21;
				TestDoSomething[5160] = 21;
				TestDoSomething[5169] = 21;
				TestDoSomething[5142] = 21;
				TestDoSomething[5151] = 21;
				TestDoSomething[5196] = 21;
				TestDoSomething[5205] = 21;
				TestDoSomething[5178] = 21;
				TestDoSomething[5187] = 21;

				// The codes just after the 4144, 1187, 1587 and 4989 runs get 12, 12, 24 and 12,
				// and 4450 after 4444..4449 gets 13.
				TestDoSomething[4150] = 12;
				TestDoSomething[1193] = 12;
				TestDoSomething[1593] = 24;
				TestDoSomething[4995] = 12;
				TestDoSomething[4450] = 13;

				TestDoSomething[8007] = 12;

				TestDoSomething[5938] = 25;

				TestDoSomething[6362] = 37;
				TestDoSomething[6369] = 76;

				for (short k = 6700; k <= 6726; k++) { TestDoSomething[k] = 27; }		// Emeraldstretcher
				for (short k = 6800; k <= 6826; k++) { TestDoSomething[k] = 38; }		// Emeraldstretcher
				for (short k = 6900; k <= 6926; k++) { TestDoSomething[k] = 39; }		// Emeraldstretcher
				for (short k = 7000; k <= 7026; k++) { TestDoSomething[k] = 63; }		// Emeraldstretcher

				// Most of 6500..6553 get special values in pairs or groups: 28 to 31 and 48, 49,
				// with all of 6542..6553 sharing 31.
				TestDoSomething[6520] = 30;
				TestDoSomething[6521] = 30;

				TestDoSomething[6545] = 31;
				TestDoSomething[6546] = 31;
				TestDoSomething[6547] = 31;
				TestDoSomething[6542] = 31;
				TestDoSomething[6543] = 31;
				TestDoSomething[6544] = 31;
				TestDoSomething[6548] = 31;
				TestDoSomething[6549] = 31;
				TestDoSomething[6550] = 31;
				TestDoSomething[6551] = 31;
				TestDoSomething[6552] = 31;
				TestDoSomething[6553] = 31;

				TestDoSomething[6500] = 28;
				TestDoSomething[6501] = 28;

				TestDoSomething[6510] = 29;
				TestDoSomething[6519] = 29;

				TestDoSomething[6522] = 48;
				TestDoSomething[6523] = 48;

				TestDoSomething[6532] = 49;
				TestDoSomething[6541] = 49;

				// Each listed code in the 7300 block overrides the range's 2 with its own value.
				// 7336, just after 7335, gets 41. The 7500 block below repeats this layout with 42
				// to 62.
				TestDoSomething[7308] = 34;
				TestDoSomething[7317] = 34;
				TestDoSomething[7326] = 35;
				TestDoSomething[7335] = 35;
				TestDoSomething[7345] = 55;
				TestDoSomething[7354] = 56;
				TestDoSomething[7363] = 57;
				TestDoSomething[7372] = 58;
				TestDoSomething[7336] = 41;

				TestDoSomething[7508] = 42;
				TestDoSomething[7517] = 42;
				TestDoSomething[7526] = 43;
				TestDoSomething[7535] = 43;
				TestDoSomething[7545] = 59;
				TestDoSomething[7554] = 60;
				TestDoSomething[7563] = 61;
				TestDoSomething[7572] = 62;
				TestDoSomething[7536] = 44;


				// These four codes inside 3000..3039 are changed from 2 to 33.
				TestDoSomething[3008] = 33;
				TestDoSomething[3016] = 33;
				TestDoSomething[3024] = 33;
				TestDoSomething[3032] = 33;

				TestDoSomething[8000] = 64;

				// All 40 codes 8100..8139 share 65, including 8106, 8113, 8120 and 8127, which the
				// turn functions leave unchanged.
				TestDoSomething[8100] = 65;
				TestDoSomething[8101] = 65;
				TestDoSomething[8102] = 65;
				TestDoSomething[8103] = 65;
				TestDoSomething[8104] = 65;
				TestDoSomething[8105] = 65;
				TestDoSomething[8106] = 65;
				TestDoSomething[8107] = 65;
				TestDoSomething[8108] = 65;
				TestDoSomething[8109] = 65;
				TestDoSomething[8110] = 65;
				TestDoSomething[8111] = 65;
				TestDoSomething[8112] = 65;
				TestDoSomething[8113] = 65;
				TestDoSomething[8114] = 65;
				TestDoSomething[8115] = 65;
				TestDoSomething[8116] = 65;
				TestDoSomething[8117] = 65;
				TestDoSomething[8118] = 65;
				TestDoSomething[8119] = 65;
				TestDoSomething[8120] = 65;
				TestDoSomething[8121] = 65;
				TestDoSomething[8122] = 65;
				TestDoSomething[8123] = 65;
				TestDoSomething[8124] = 65;
				TestDoSomething[8125] = 65;
				TestDoSomething[8126] = 65;
				TestDoSomething[8127] = 65;
				TestDoSomething[8128] = 65;
				TestDoSomething[8129] = 65;
				TestDoSomething[8130] = 65;
				TestDoSomething[8131] = 65;
				TestDoSomething[8132] = 65;
				TestDoSomething[8133] = 65;
				TestDoSomething[8134] = 65;
				TestDoSomething[8135] = 65;
				TestDoSomething[8136] = 65;
				TestDoSomething[8137] = 65;
				TestDoSomething[8138] = 65;
				TestDoSomething[8139] = 65;

				// 8500..8503 and 8512 get five distinct values, 67 to 71. 8505..8511 keep the 2
				// from the railgreen loop, and 8504 stays 0.
				TestDoSomething[8500] = 67;
				TestDoSomething[8501] = 68;
				TestDoSomething[8502] = 69;
				TestDoSomething[8503] = 70;
				TestDoSomething[8512] = 71;

				// Only this table sets the flag, and it does so after every entry of this table is
				// written.
				initFinished = true;
			}
			/// <summary>
			/// Returns the class for a code with one array read. Negative codes return 0 instead of
			/// throwing, but codes above 22122 throw.
			/// </summary>
			static internal short Test(short index)
			{
				if (index < 0) return 0;
				return TestDoSomething[index];
			}
		}
		/// <summary>
		/// Second table over the same code space, with its own numbering. Init fills it with single
		/// assignments and ranges, and later writes win over earlier ones.
		/// </summary>
		static internal class Feld
		{
			static short[] TestFeld;
			static internal void Init()
			{
				// Same 22123-slot size as every table here; all slots start at 0.
				TestFeld = new short[22123];
				// 83 goes to 20000 and to many codes listed in pairs, a code and the next one,
				// such as 67 and 68 or 203 and 204. Emerald, Boulder and Bomb later give 6, 14 and
				// 12 to a matching list.
				TestFeld[20000] = 83;
				TestFeld[67] = 83;
				TestFeld[49] = 83;
				TestFeld[203] = 83;
				TestFeld[176] = 83;
				TestFeld[68] = 83;
				TestFeld[50] = 83;
				TestFeld[204] = 83;
				TestFeld[177] = 83;
				TestFeld[552] = 83;
				TestFeld[507] = 83;
				TestFeld[534] = 83;
				TestFeld[588] = 83;
				TestFeld[561] = 83;
				TestFeld[553] = 83;
				TestFeld[508] = 83;
				TestFeld[535] = 83;
				TestFeld[589] = 83;
				TestFeld[562] = 83;
				TestFeld[752] = 83;
				TestFeld[707] = 83;
				TestFeld[734] = 83;
				TestFeld[788] = 83;
				TestFeld[761] = 83;
				TestFeld[753] = 83;
				TestFeld[708] = 83;
				TestFeld[735] = 83;
				TestFeld[789] = 83;
				TestFeld[762] = 83;
				TestFeld[352] = 83;
				TestFeld[307] = 83;
				TestFeld[334] = 83;
				TestFeld[388] = 83;
				TestFeld[361] = 83;
				TestFeld[353] = 83;
				TestFeld[308] = 83;
				TestFeld[335] = 83;
				TestFeld[389] = 83;
				TestFeld[362] = 83;
				TestFeld[1753] = 83;
				TestFeld[1708] = 83;
				TestFeld[1735] = 83;
				TestFeld[1789] = 83;
				TestFeld[1762] = 83;
				TestFeld[1805] = 83;
				TestFeld[1754] = 83;
				TestFeld[1709] = 83;
				TestFeld[1736] = 83;
				TestFeld[1790] = 83;
				TestFeld[1763] = 83;
				TestFeld[1806] = 83;
				TestFeld[1953] = 83;
				TestFeld[1908] = 83;
				TestFeld[1935] = 83;
				TestFeld[1989] = 83;
				TestFeld[1962] = 83;
				TestFeld[1954] = 83;
				TestFeld[1909] = 83;
				TestFeld[1936] = 83;
				TestFeld[1990] = 83;
				TestFeld[1963] = 83;
				TestFeld[949] = 83;
				TestFeld[985] = 83;
				TestFeld[958] = 83;
				TestFeld[950] = 83;
				TestFeld[986] = 83;
				TestFeld[959] = 83;
				TestFeld[1149] = 83;
				TestFeld[1185] = 83;
				TestFeld[1158] = 83;
				TestFeld[1150] = 83;
				TestFeld[1186] = 83;
				TestFeld[1159] = 83;
				TestFeld[1345] = 83;
				TestFeld[1372] = 83;
				TestFeld[1309] = 83;
				TestFeld[1336] = 83;
				TestFeld[1549] = 83;
				TestFeld[1585] = 83;
				TestFeld[1558] = 83;
				TestFeld[1550] = 83;
				TestFeld[1586] = 83;
				TestFeld[1559] = 83;
				TestFeld[2177] = 43;
				TestFeld[2116] = 83;
				TestFeld[2178] = 43;
				TestFeld[2117] = 83;
				TestFeld[101] = 83;
				TestFeld[167] = 83;
				TestFeld[102] = 83;
				TestFeld[168] = 83;
				TestFeld[3351] = 83;
				TestFeld[3317] = 83;
				TestFeld[3352] = 83;
				TestFeld[3318] = 83;
				TestFeld[3651] = 83;
				TestFeld[3617] = 83;
				TestFeld[3652] = 83;
				TestFeld[3618] = 83;
				TestFeld[4007] = 83;
				TestFeld[4034] = 83;
				TestFeld[4043] = 83;
				TestFeld[4070] = 83;
				TestFeld[4008] = 83;
				TestFeld[4035] = 83;
				TestFeld[4044] = 83;
				TestFeld[4071] = 83;
				TestFeld[4307] = 83;
				TestFeld[4334] = 83;
				TestFeld[4343] = 83;
				TestFeld[4370] = 83;
				TestFeld[4308] = 83;
				TestFeld[4335] = 83;
				TestFeld[4344] = 83;
				TestFeld[4371] = 83;
				TestFeld[4607] = 83;
				TestFeld[4634] = 83;
				TestFeld[4643] = 83;
				TestFeld[4670] = 83;
				TestFeld[4608] = 83;
				TestFeld[4635] = 83;
				TestFeld[4644] = 83;
				TestFeld[4671] = 83;
				TestFeld[5807] = 83;
				TestFeld[5834] = 83;
				TestFeld[5843] = 83;
				TestFeld[5870] = 83;
				TestFeld[5808] = 83;
				TestFeld[5835] = 83;
				TestFeld[5844] = 83;
				TestFeld[5871] = 83;
				TestFeld[6015] = 83;
				TestFeld[6066] = 83;
				TestFeld[6083] = 83;
				TestFeld[6134] = 83;
				TestFeld[6016] = 83;
				TestFeld[6067] = 83;
				TestFeld[6084] = 83;
				TestFeld[6135] = 83;
				TestFeld[6176] = 83;
				TestFeld[6227] = 83;
				TestFeld[6244] = 83;
				TestFeld[6295] = 83;
				TestFeld[6177] = 83;
				TestFeld[6228] = 83;
				TestFeld[6245] = 83;
				TestFeld[6296] = 83;
				TestFeld[4907] = 83;
				TestFeld[4934] = 83;
				TestFeld[4943] = 83;
				TestFeld[4970] = 83;
				TestFeld[4908] = 83;
				TestFeld[4935] = 83;
				TestFeld[4944] = 83;
				TestFeld[4971] = 83;
				TestFeld[5930] = 83;
				TestFeld[5931] = 83;
				// Two 16-code blocks share 1.
				for (short k = 20100; k <= 20115; k++) { TestFeld[k] = 1; }			// Block Free
				for (short k = 21602; k <= 21617; k++) { TestFeld[k] = 1; }			// Block Free
				// Overrides the 83 given to these four codes earlier in this method, so 4608,
				// 4635, 4644 and 4671 end as 1, while 4607, 4634, 4643 and 4670 keep 83. These
				// lines have to stay after the 83 list.
				TestFeld[4608] = 1;
				TestFeld[4635] = 1;
				TestFeld[4644] = 1;
				TestFeld[4671] = 1;
				for (short k = 8600; k <= 8615; k++) { TestFeld[k] = 76; }		// correctMove
				TestFeld[7217] = 76;
				for (short k = 20300; k <= 20315; k++) { TestFeld[k] = 39; }		// Emeraldstretcher
				for (short k = 8000; k <= 8007; k++) { TestFeld[k] = 52; }		// correctMove
				// 0, 41, 59, 186 and 195 get 4, as in DoSomething. 16 and 24, which DoSomething
				// also gives 4, stay 0 in this table.
				TestFeld[0] = 4;
				TestFeld[41] = 4;
				TestFeld[59] = 4;
				TestFeld[195] = 4;
				TestFeld[186] = 4;

				// Follows DoSomething's layout for the 590 block with value 2, but covers fewer
				// codes: 516, 525, 2151 and 994 are not set here.
				TestFeld[590] = 2;
				for (short k = 591; k <= 598; k++) TestFeld[k] = 2;
				TestFeld[544] = 2;
				TestFeld[580] = 2;
				TestFeld[571] = 2;

				TestFeld[790] = 75;
				for (short k = 791; k <= 798; k++) TestFeld[k] = 75;
				TestFeld[744] = 75;
				TestFeld[780] = 75;
				TestFeld[771] = 75;

				// The 390 block also adds 343, 379 and 370, each one below 344, 380 and 371.
				TestFeld[390] = 3;
				for (short k = 391; k <= 398; k++) TestFeld[k] = 3;
				TestFeld[344] = 3;
				TestFeld[380] = 3;
				TestFeld[371] = 3;
				TestFeld[343] = 3;
				TestFeld[379] = 3;
				TestFeld[370] = 3;

				TestFeld[1700] = 37;
				TestFeld[1745] = 37;
				TestFeld[1781] = 37;
				TestFeld[1772] = 37;

				TestFeld[1900] = 38;
				TestFeld[1945] = 38;
				TestFeld[1981] = 38;
				TestFeld[1972] = 38;

				TestFeld[1100] = 23;
				TestFeld[1141] = 23;
				TestFeld[1177] = 23;
				TestFeld[1168] = 23;

				TestFeld[1300] = 65;
				TestFeld[1354] = 65;
				TestFeld[1363] = 65;
				TestFeld[1318] = 65;
				TestFeld[1327] = 65;

				TestFeld[1500] = 74;
				TestFeld[1541] = 74;
				TestFeld[1577] = 74;
				TestFeld[1568] = 74;

				TestFeld[900] = 24;
				TestFeld[941] = 24;
				TestFeld[977] = 24;
				TestFeld[968] = 24;

				// 20400 gets 5 and 21200 gets 6. 21201 gets 42, the same value as the 2900 run.
				TestFeld[20400] = 5;

				TestFeld[21200] = 6;
				for (short k = 2800; k <= 2808; k++) { TestFeld[k] = 22; }		// LostBird
				for (short k = 2900; k <= 2908; k++) { TestFeld[k] = 42; }		// Schalter	
				TestFeld[21201] = 42;

				for (short k = 2100; k <= 2117; k++) { TestFeld[k] = 32; }		// correctMove
				for (short k = 2162; k <= 2178; k++) { TestFeld[k] = 32; }		// correctMove

				// 5100..5441 get 19 first. The two lists below then set 20 on the nine-apart codes
				// and on the code just before each (for example 5216 and 5215), so this range has
				// to come first.
				for (short k = 5100; k <= 5441; k++) { TestFeld[k] = 19; }		// correctMove

				TestFeld[20003] = 20;
				TestFeld[5216] = 20;
				TestFeld[5252] = 20;
				TestFeld[5225] = 20;
				TestFeld[5234] = 20;
				TestFeld[5243] = 20;
				TestFeld[5108] = 20;
				TestFeld[5117] = 20;
				TestFeld[5126] = 20;
				TestFeld[5135] = 20;
				TestFeld[5144] = 20;
				TestFeld[5153] = 20;
				TestFeld[5162] = 20;
				TestFeld[5171] = 20;
				TestFeld[5180] = 20;
				TestFeld[5189] = 20;
				TestFeld[5198] = 20;
				TestFeld[5207] = 20;
				TestFeld[5261] = 20;
				TestFeld[5270] = 20;
				TestFeld[5288] = 20;
				TestFeld[8709] = 20;
				TestFeld[5306] = 20;
				TestFeld[5315] = 20;
				TestFeld[5324] = 20;
				TestFeld[5333] = 20;
				TestFeld[5342] = 20;
				TestFeld[5351] = 20;
				TestFeld[5360] = 20;
				TestFeld[5369] = 20;
				TestFeld[5378] = 20;
				TestFeld[5387] = 20;
				TestFeld[5450] = 20;
				TestFeld[5459] = 20;
				TestFeld[5468] = 20;
				TestFeld[5477] = 20;
				TestFeld[5486] = 20;
				TestFeld[5495] = 20;
				TestFeld[5504] = 20;
				TestFeld[5513] = 20;
				TestFeld[5396] = 20;
				TestFeld[5405] = 20;
				TestFeld[5522] = 20;
				TestFeld[5531] = 20;
				TestFeld[5540] = 20;
				TestFeld[5549] = 20;
				TestFeld[5414] = 20;
				TestFeld[5423] = 20;
				TestFeld[5432] = 20;
				TestFeld[5441] = 20;

				// Each code here is one less than a code in the list above, so both members of
				// every pair read 20.
				TestFeld[5215] = 20;
				TestFeld[5251] = 20;
				TestFeld[5224] = 20;
				TestFeld[5233] = 20;
				TestFeld[5242] = 20;
				TestFeld[5107] = 20;
				TestFeld[5116] = 20;
				TestFeld[5125] = 20;
				TestFeld[5134] = 20;
				TestFeld[5143] = 20;
				TestFeld[5152] = 20;
				TestFeld[5161] = 20;
				TestFeld[5170] = 20;
				TestFeld[5179] = 20;
				TestFeld[5188] = 20;
				TestFeld[5197] = 20;
				TestFeld[5206] = 20;
				TestFeld[5260] = 20;
				TestFeld[5269] = 20;
				TestFeld[5287] = 20;
				TestFeld[8708] = 20;
				TestFeld[5305] = 20;
				TestFeld[5314] = 20;
				TestFeld[5323] = 20;
				TestFeld[5332] = 20;
				TestFeld[5341] = 20;
				TestFeld[5350] = 20;
				TestFeld[5359] = 20;
				TestFeld[5368] = 20;
				TestFeld[5377] = 20;
				TestFeld[5386] = 20;
				TestFeld[5449] = 20;
				TestFeld[5458] = 20;
				TestFeld[5467] = 20;
				TestFeld[5476] = 20;
				TestFeld[5485] = 20;
				TestFeld[5494] = 20;
				TestFeld[5503] = 20;
				TestFeld[5512] = 20;
				TestFeld[5395] = 20;
				TestFeld[5404] = 20;
				TestFeld[5521] = 20;
				TestFeld[5530] = 20;
				TestFeld[5539] = 20;
				TestFeld[5548] = 20;
				TestFeld[5413] = 20;
				TestFeld[5422] = 20;
				TestFeld[5431] = 20;
				TestFeld[5440] = 20;

				// 3200..3203 and 20200..20203 share 44, and below, 3500..3503 and 20204..20207
				// share 45. These are the same codes that BugShip and the two Amoeba stop tests
				// pick out.
				for (short k = 3200; k <= 3203; k++) { TestFeld[k] = 44; }		// correctMove
				for (short k = 20200; k <= 20203; k++) { TestFeld[k] = 44; }		// correctMove

				// 3300..3351 get 21, except 3317 and 3318, which keep the 83 set earlier.
				// 3600..3651 below follow the same layout with 46.
				TestFeld[3300] = 21;
				for (short k = 3301; k <= 3316; k++) { TestFeld[k] = 21; }		// correctMove
				for (short k = 3319; k <= 3351; k++) { TestFeld[k] = 21; }		// correctMove

				for (short k = 3500; k <= 3503; k++) { TestFeld[k] = 45; }		// correctMove
				for (short k = 20204; k <= 20207; k++) { TestFeld[k] = 45; }		// correctMove

				TestFeld[3600] = 46;
				for (short k = 3601; k <= 3616; k++) { TestFeld[k] = 46; }		// correctMove
				for (short k = 3619; k <= 3651; k++) { TestFeld[k] = 46; }		// correctMove

				TestFeld[20410] = 7;            // purple magnet
				TestFeld[20412] = 9;            // blue magnet
				TestFeld[20411] = 8;            // green magnet
				TestFeld[20413] = 10;            // red magnet
				TestFeld[20414] = 11;            // stars
				TestFeld[20415] = 12;            // sploder

				TestFeld[20401] = 62;			// mouse
				for (short k = 20402; k <= 20409; k++) { TestFeld[k] = 77; }	// Pieces

				TestFeld[21100] = 13;           //spring
				TestFeld[21101] = 13;           //spring
				TestFeld[21102] = 13;           //spring

				TestFeld[21106] = 15;           //egg
				TestFeld[21107] = 15;           //egg
				TestFeld[21108] = 15;           //egg

				TestFeld[21103] = 14;           // spinning
				TestFeld[21104] = 14;           // spinning
				TestFeld[21105] = 14;           // spinning

				TestFeld[21109] = 16;           // dancing wall
				TestFeld[21110] = 16;           // dancing wall
				TestFeld[21111] = 16;           // dancing wall

				TestFeld[21112] = 17;           // dancing pacman
				TestFeld[21113] = 17;           // dancing pacman
				TestFeld[21114] = 17;           // dancing pacman

				TestFeld[21115] = 18;           //spring cheap

				TestFeld[21116] = 47;       // imploder 
				TestFeld[21117] = 73;       // eid



				TestFeld[6500] = 27;           // stone
				TestFeld[6522] = 41;           // big egg
				TestFeld[2600] = 25;           // boulder
				TestFeld[2602] = 35;           // cage

				// 8400 gets 84, the largest value in this table.
				TestFeld[8400] = 84;

				// All four 27-code runs get 26 here, while DoSomething, Emerald, Boulder and Bomb
				// give each run its own value.
				for (short k = 6700; k <= 6726; k++) { TestFeld[k] = 26; }		// Emeraldstretcher
				for (short k = 6800; k <= 6826; k++) { TestFeld[k] = 26; }		// Emeraldstretcher
				for (short k = 6900; k <= 6926; k++) { TestFeld[k] = 26; }		// Emeraldstretcher
				for (short k = 7000; k <= 7026; k++) { TestFeld[k] = 26; }		// Emeraldstretcher

				TestFeld[6520] = 28;
				TestFeld[6521] = 28;

				TestFeld[21700] = 36;
				TestFeld[21701] = 49;

				TestFeld[6545] = 33;		//4	new Stone
				TestFeld[6546] = 33;		//4	new Stone
				TestFeld[6547] = 33;		//4	new Stone
				TestFeld[6542] = 29;		//6	new Emerald
				TestFeld[6543] = 29;		//6	new Emerald
				TestFeld[6544] = 29;		//6	new Emerald
				TestFeld[6548] = 34;		//9	new Emerald fall
				TestFeld[6549] = 34;		//9	new Emerad fall
				TestFeld[6550] = 34;		//9	new Emerald fall
				TestFeld[6551] = 48;		//7	new Bouler
				TestFeld[6552] = 48;		//7	new Bouler
				TestFeld[6553] = 48;		//7	new Bouler

				// 7700 gets 30 and 7701 gets 31; the eight codes 21900..21907 between those two
				// lines get 40.
				TestFeld[7700] = 30;
				// 21900 + k is computed as an int and indexes the array directly; the short
				// counter only runs from 0 to 7.
				for (short k = 0; k <= 7; k++) { TestFeld[21900 + k] = 40; }		// Zustand()
				TestFeld[7701] = 31;

				for (short k = 20600; k <= 20607; k++) { TestFeld[k] = 50; }	// Pieces
				// This loop uses an int counter; the indexes 21800..21814 fit either type.
				for (int k = 21800; k <= 21814; k++) { TestFeld[k] = 51; }	// Pieces

				// Four distinct values in code order: 22000 = 53, 22001 = 54, 22002 = 55, 22003 =
				// 56.
				TestFeld[22003] = 56;
				TestFeld[22001] = 54;
				TestFeld[22000] = 53;
				TestFeld[22002] = 55;

				// 8100..8139 split into runs of seven that get 60, 58, 57 and 59, followed by a
				// run of twelve that gets 61. These are the same runs the turn functions and
				// Special treat as groups.
				TestFeld[8100] = 60;
				TestFeld[8101] = 60;
				TestFeld[8102] = 60;
				TestFeld[8103] = 60;
				TestFeld[8104] = 60;
				TestFeld[8105] = 60;
				TestFeld[8106] = 60;

				TestFeld[8107] = 58;
				TestFeld[8108] = 58;
				TestFeld[8109] = 58;
				TestFeld[8110] = 58;
				TestFeld[8111] = 58;
				TestFeld[8112] = 58;
				TestFeld[8113] = 58;

				TestFeld[8114] = 57;
				TestFeld[8115] = 57;
				TestFeld[8116] = 57;
				TestFeld[8117] = 57;
				TestFeld[8118] = 57;
				TestFeld[8119] = 57;
				TestFeld[8120] = 57;

				TestFeld[8121] = 59;
				TestFeld[8122] = 59;
				TestFeld[8123] = 59;
				TestFeld[8124] = 59;
				TestFeld[8125] = 59;
				TestFeld[8126] = 59;
				TestFeld[8127] = 59;

				TestFeld[8128] = 61;
				TestFeld[8129] = 61;
				TestFeld[8130] = 61;
				TestFeld[8131] = 61;
				TestFeld[8132] = 61;
				TestFeld[8133] = 61;
				TestFeld[8134] = 61;
				TestFeld[8135] = 61;
				TestFeld[8136] = 61;
				TestFeld[8137] = 61;
				TestFeld[8138] = 61;
				TestFeld[8139] = 61;


				//lar für Menü
				for (short k = 7300; k <= 7372; k++) { TestFeld[k] = 63; }		// correctMove
				// This range, 3800..3807, the four codes 20500..20503 and 21600 all share 63 with
				// 7300..7372.
				for (short k = 21500; k <= 21528; k++) { TestFeld[k] = 63; }		// correctMove
				for (short k = 3800; k <= 3807; k++) { TestFeld[k] = 63; }		//5 correctMove
				TestFeld[20500] = 63;//1	Player links
				TestFeld[20501] = 63;//2	Player	rechts
				TestFeld[20502] = 63;//3	Player	oben
				TestFeld[20503] = 63;//4	Player	unten
				TestFeld[21600] = 63;
				for (short k = 8300; k <= 8310; k++) { TestFeld[k] = 64; }		// correctMove


				//Diamond
				for (short k = 1373; k <= 1377; k++) { TestFeld[k] = 66; }

				//Finish Diamond
				TestFeld[22104] = 67;
				// 22104, 22109, 22114 and 22119 are five apart and get 67 to 70 in order.
				TestFeld[22109] = 68;
				TestFeld[22114] = 69;
				TestFeld[22119] = 70;

				// 6000..6160 and 6356..6362 get 71; 6161..6355 and 6363..6369 get 72.
				for (short k = 6000; k <= 6160; k++) { TestFeld[k] = 71; }
				for (short k = 6356; k <= 6362; k++) { TestFeld[k] = 71; }
				for (short k = 6161; k <= 6355; k++) { TestFeld[k] = 72; }
				for (short k = 6363; k <= 6369; k++) { TestFeld[k] = 72; }

				// 20504, 8700 and 22120..22122 get 78 to 82.
				TestFeld[20504] = 78;
				TestFeld[8700] = 79;
				TestFeld[22120] = 80;
				TestFeld[22121] = 81;
				TestFeld[22122] = 82;

			}
			/// <summary>
			/// Same single guarded read as DoSomething.Test; negative codes return 0.
			/// </summary>
			static internal short Test(short index)
			{
				if (index < 0) return 0;
				return TestFeld[index];
			}
		}

		/// <summary>
		/// Third table, mostly a 0/1 flag, with some codes given larger numbers. Its Test treats
		/// negative codes differently from the other tables.
		/// </summary>
		static internal class Explo
		{
			static short[] TestExplo;
			static internal void Init()
			{
				TestExplo = new short[22123];

				// Most values here are written once. The only overlap in this method is the
				// 4300..4443 block further down, where a later loop clears part of an earlier one.
				for (short k = 2602; k <= 2603; k++) TestExplo[k] = 1;
				for (short k = 2725; k <= 2749; k++) TestExplo[k] = 1;

				for (short k = 7500; k <= 7572; k++) TestExplo[k] = 1;

				// 21400..21445 includes 21404..21423, the codes in that range that TurnLeft
				// rotates.
				for (short k = 21400; k <= 21445; k++) TestExplo[k] = 1;

				for (short k = 21300; k <= 21304; k++) TestExplo[k] = 1;

				for (short k = 2118; k <= 2126; k++) TestExplo[k] = 1;
				for (short k = 2127; k <= 2135; k++) TestExplo[k] = 1;
				for (short k = 2153; k <= 2161; k++) TestExplo[k] = 1;

				// One loop covers 6500 through 7026, so every code from the 6500 block to the 7000
				// block reads 1, whether or not any other table uses it.
				for (short k = 6500; k <= 7026; k++) TestExplo[k] = 1;

				for (short k = 1900; k <= 1990; k++) TestExplo[k] = 1;

				for (short k = 20900; k <= 21053; k++) TestExplo[k] = 1;

				for (short k = 2900; k <= 2912; k++) TestExplo[k] = 1;

				TestExplo[21201] = 1;

				TestExplo[21601] = 1;
				TestExplo[21700] = 1;
				TestExplo[21701] = 1;

				TestExplo[8400] = 1;

				for (short k = 20604; k <= 20607; k++) TestExplo[k] = 1;

				for (short k = 3900; k <= 3907; k++) TestExplo[k] = 1;

				// Of 21100..21117, only these thirteen get 1; 21101, 21104, 21107, 21110 and 21113
				// stay 0.
				TestExplo[21100] = 1;
				TestExplo[21102] = 1;
				TestExplo[21103] = 1;
				TestExplo[21105] = 1;
				TestExplo[21106] = 1;
				TestExplo[21108] = 1;
				TestExplo[21109] = 1;
				TestExplo[21111] = 1;
				TestExplo[21112] = 1;
				TestExplo[21114] = 1;
				TestExplo[21115] = 1;
				TestExplo[21116] = 1;
				TestExplo[21117] = 1;

				for (short k = 21800; k <= 21814; k++) TestExplo[k] = 1;

				// The button runs and their partners 22000..22003 all get 1, the same grouping
				// Emerald, Boulder and Bomb use.
				TestExplo[8100] = 1;
				TestExplo[8101] = 1;
				TestExplo[8102] = 1;
				TestExplo[8103] = 1;
				TestExplo[8104] = 1;
				TestExplo[8105] = 1;
				TestExplo[8106] = 1;

				TestExplo[22003] = 1;

				TestExplo[8107] = 1;
				TestExplo[8108] = 1;
				TestExplo[8109] = 1;
				TestExplo[8110] = 1;
				TestExplo[8111] = 1;
				TestExplo[8112] = 1;
				TestExplo[8113] = 1;

				TestExplo[22001] = 1;

				TestExplo[8114] = 1;
				TestExplo[8115] = 1;
				TestExplo[8116] = 1;
				TestExplo[8117] = 1;
				TestExplo[8118] = 1;
				TestExplo[8119] = 1;
				TestExplo[8120] = 1;
				TestExplo[22000] = 1;

				TestExplo[8121] = 1;
				TestExplo[8122] = 1;
				TestExplo[8123] = 1;
				TestExplo[8124] = 1;
				TestExplo[8125] = 1;
				TestExplo[8126] = 1;
				TestExplo[8127] = 1;
				TestExplo[22002] = 1;

				TestExplo[8128] = 1;
				TestExplo[8129] = 1;
				TestExplo[8130] = 1;
				TestExplo[8131] = 1;
				TestExplo[8132] = 1;
				TestExplo[8133] = 1;
				TestExplo[8134] = 1;
				TestExplo[8135] = 1;
				TestExplo[8136] = 1;
				TestExplo[8137] = 1;
				TestExplo[8138] = 1;
				TestExplo[8139] = 1;


				for (short k = 8300; k <= 8310; k++) TestExplo[k] = 1;

				for (short k = 1373; k <= 1377; k++) { TestExplo[k] = 1; }

				for (short k = 8500; k <= 8503; k++) { TestExplo[k] = 1; }		// button

				// finish

				for (short k = 22100; k <= 22119; k++) { TestExplo[k] = 1; }
				// Together with the loop above, every code from 22100 to 22122 reads 1.
				TestExplo[22120] = 1;
				TestExplo[22121] = 1;
				TestExplo[22122] = 1;

				// Value 7 marks the two 16-code blocks, 8600..8615, 20300..20315, and the
				// four-code groups that Feld gives 44 and 45.
				for (short k = 20100; k <= 20115; k++) { TestExplo[k] = 7; }			// Block
				for (short k = 21602; k <= 21617; k++) { TestExplo[k] = 7; }			// Block

				for (short k = 8600; k <= 8615; k++) { TestExplo[k] = 7; }		//Render Pause

				for (short k = 20300; k <= 20315; k++) { TestExplo[k] = 7; }		// Emeraldstretcher
				for (short k = 3200; k <= 3203; k++) { TestExplo[k] = 7; }
				for (short k = 20200; k <= 20203; k++) { TestExplo[k] = 7; }
				for (short k = 3500; k <= 3503; k++) { TestExplo[k] = 7; }
				for (short k = 20204; k <= 20207; k++) { TestExplo[k] = 7; }

				// 37 marks 1100, 1168, 1177, 1133..1141 and 1187..1193. The 31s below mark the
				// same offsets in the 1500 block.
				TestExplo[1100] = 37;

				TestExplo[1177] = 37;
				TestExplo[1168] = 37;
				for (short k = 1133; k <= 1141; k++) { TestExplo[k] = 37; }
				for (short k = 1187; k <= 1193; k++) { TestExplo[k] = 37; }

				// 2 marks 8000..8007 and, in the 1300 block, 1300 together with 1355..1363.
				TestExplo[8000] = 2;   //AnimationAllowed
				for (short k = 8001; k <= 8007; k++) { TestExplo[k] = 2; }		//AnimationAllowed

				TestExplo[1300] = 2;   //AnimationAllowed
				for (short k = 1355; k <= 1363; k++) { TestExplo[k] = 2; }		//AnimationAllowed

				TestExplo[1500] = 31;
				TestExplo[1577] = 31;
				TestExplo[1568] = 31;
				for (short k = 1533; k <= 1541; k++) { TestExplo[k] = 31; }
				for (short k = 1587; k <= 1593; k++) { TestExplo[k] = 31; }

				// Sets 3 on all of 4300..4443, then clears four nine-code runs back to 0, so these
				// five loops must stay in this order. For example, 4310 ends as 3 while 4330 ends
				// as 0; the codes that keep 3 are 4309..4326, 4345..4362 and 4372..4443.
				for (short k = 4300; k <= 4443; k++) { TestExplo[k] = 3; }
				for (short k = 4300; k <= 4308; k++) { TestExplo[k] = 0; }
				for (short k = 4336; k <= 4344; k++) { TestExplo[k] = 0; }
				for (short k = 4363; k <= 4371; k++) { TestExplo[k] = 0; }
				for (short k = 4327; k <= 4335; k++) { TestExplo[k] = 0; }


				// 21500..21528 each get their own value, mostly rising from 4 to 36 but not
				// strictly in order (21520 = 30, 21521 = 27), so a value cannot be computed from
				// its code.
				TestExplo[21500] = 4;
				TestExplo[21528] = 36;

				TestExplo[21501] = 5;
				TestExplo[21502] = 9;
				TestExplo[21503] = 10;
				TestExplo[21504] = 11;

				TestExplo[21505] = 12;
				TestExplo[21506] = 13;
				TestExplo[21507] = 14;
				TestExplo[21508] = 15;

				TestExplo[21509] = 16;
				TestExplo[21510] = 17;
				TestExplo[21511] = 18;
				TestExplo[21512] = 19;

				TestExplo[21513] = 20;
				TestExplo[21514] = 21;
				TestExplo[21515] = 22;
				TestExplo[21516] = 23;

				TestExplo[21517] = 24;

				TestExplo[21518] = 25;
				TestExplo[21519] = 26;
				TestExplo[21520] = 30;
				TestExplo[21521] = 27;

				TestExplo[21522] = 28;
				TestExplo[21523] = 29;
				TestExplo[21524] = 32;
				TestExplo[21525] = 33;

				TestExplo[21526] = 34;
				TestExplo[21527] = 35;
				// Repeats the 21528 = 36 assignment made above; the value is the same either way.
				TestExplo[21528] = 36;

				// 5100..5441 and 20003 share 6, just as Boulder gives the same codes 12 and
				// Emerald gives them 4.
				for (short k = 5100; k <= 5441; k++) { TestExplo[k] = 6; }		// correctMove
				TestExplo[20003] = 6;

				// 2800..2812 is 13 codes, four more than Feld's 2800..2808 run.
				for (short k = 2800; k <= 2812; k++) { TestExplo[k] = 8; }		// LostBird


			}
			/// <summary>
			/// Unlike every other table here, a negative code returns 1 instead of 0.
			/// </summary>
			static internal short Test(short index)
			{
				if (index < 0) return 1;
				return TestExplo[index];
			}
		}
		/// <summary>
		/// Fourth table. It gives numbers to a limited set of codes, often two codes sharing one
		/// value, and leaves everything else 0.
		/// </summary>
		static internal class Special
		{
			static short[] TestSpecial;
			static internal void Init()
			{
				TestSpecial = new short[22123];
				// 516, 525, 2151 and 994 share 1 here, and Emerald gives the same four codes 7.
				// 716 and 725 get 79.
				TestSpecial[516] = 1;
				TestSpecial[525] = 1;
				TestSpecial[2151] = 1;
				TestSpecial[994] = 1;
				TestSpecial[716] = 79;
				TestSpecial[725] = 79;

				// In the 4000 block, two codes often share a value; for example, 4107 and 4116
				// both get 9. The 4300 block repeats this layout with 16 to 23.
				TestSpecial[16] = 2;
				TestSpecial[24] = 2;
				TestSpecial[84] = 3;
				TestSpecial[134] = 3;
				TestSpecial[1116] = 4;
				TestSpecial[1124] = 4;
				TestSpecial[1141] = 5;
				TestSpecial[1516] = 77;
				TestSpecial[1524] = 77;
				TestSpecial[1541] = 78;

				TestSpecial[316] = 6;
				TestSpecial[325] = 6;
				TestSpecial[1717] = 44;
				TestSpecial[1726] = 44;
				TestSpecial[1917] = 45;
				TestSpecial[1926] = 45;
				TestSpecial[916] = 7;
				TestSpecial[924] = 7;
				TestSpecial[4017] = 8;
				TestSpecial[4107] = 9;
				TestSpecial[4116] = 9;
				TestSpecial[4026] = 10;
				TestSpecial[4134] = 11;
				TestSpecial[4089] = 11;
				TestSpecial[4053] = 12;
				TestSpecial[4098] = 13;
				TestSpecial[4143] = 13;
				TestSpecial[4062] = 14;
				TestSpecial[4080] = 15;
				TestSpecial[4125] = 15;
				TestSpecial[4317] = 16;
				TestSpecial[4407] = 17;
				TestSpecial[4416] = 17;
				TestSpecial[4326] = 18;
				TestSpecial[4434] = 19;
				TestSpecial[4389] = 19;
				TestSpecial[4353] = 20;
				TestSpecial[4398] = 21;
				TestSpecial[4443] = 21;
				TestSpecial[4362] = 22;
				TestSpecial[4380] = 23;
				TestSpecial[4425] = 23;
				// In the 4600 block some pairs split: 4707 and 4716 get 47 and 48, and 4689 and
				// 4734 get 50 and 51. The interleaved codes pair with pattern codes, for example
				// 4617 and 4770 sharing 46.
				TestSpecial[4617] = 46;
				TestSpecial[4770] = 46;
				TestSpecial[4707] = 47;
				TestSpecial[4716] = 48;
				TestSpecial[4626] = 49;
				TestSpecial[4779] = 49;
				TestSpecial[4734] = 51;
				TestSpecial[4689] = 50;
				TestSpecial[4653] = 52;
				TestSpecial[4752] = 52;
				TestSpecial[4698] = 53;
				TestSpecial[4743] = 54;
				TestSpecial[4662] = 55;
				TestSpecial[4761] = 55;
				TestSpecial[4680] = 57;
				TestSpecial[4725] = 56;
				// 5922 alone gets 24; the 5800-block codes pair up with 25 to 28.
				TestSpecial[5922] = 24;
				TestSpecial[5817] = 25;
				TestSpecial[5880] = 25;
				TestSpecial[5862] = 26;
				TestSpecial[5905] = 26;
				TestSpecial[5826] = 27;
				TestSpecial[5889] = 27;
				TestSpecial[5853] = 28;
				TestSpecial[5896] = 28;

				// 6160 and 6355 share 72. Each of 73..76 goes to one code of the 6000 block and
				// two of the 6169 block; for example, 73 goes to 6033, 6194 and 6305.
				TestSpecial[6160] = 72;
				TestSpecial[6033] = 73;
				TestSpecial[6118] = 74;
				TestSpecial[6050] = 75;
				TestSpecial[6101] = 76;
				TestSpecial[6355] = 72;
				TestSpecial[6194] = 73;
				TestSpecial[6305] = 73;
				TestSpecial[6279] = 74;
				TestSpecial[6330] = 74;
				TestSpecial[6211] = 75;
				TestSpecial[6314] = 75;
				TestSpecial[6262] = 76;
				TestSpecial[6321] = 76;

				TestSpecial[4988] = 29;

				TestSpecial[4917] = 30;
				TestSpecial[4926] = 30;
				TestSpecial[4953] = 30;
				TestSpecial[4962] = 30;

				// Three groups of four, spaced 36 apart, repeat 31, 32, 33, 34. These are the
				// twelve codes DoSomething gives 21.
				TestSpecial[5124] = 31;
				TestSpecial[5133] = 32;
				TestSpecial[5106] = 33;
				TestSpecial[5115] = 34;
				TestSpecial[5160] = 31;
				TestSpecial[5169] = 32;
				TestSpecial[5142] = 33;
				TestSpecial[5151] = 34;
				TestSpecial[5196] = 31;
				TestSpecial[5205] = 32;
				TestSpecial[5178] = 33;
				TestSpecial[5187] = 34;

				// 20600..20607 use 58 to 61, with n and n+4 sharing a value.
				TestSpecial[20600] = 58;
				TestSpecial[20604] = 58;

				TestSpecial[20601] = 59;
				TestSpecial[20605] = 59;

				TestSpecial[20602] = 60;
				TestSpecial[20606] = 60;

				TestSpecial[20603] = 61;
				TestSpecial[20607] = 61;

				// 21800..21814 get fifteen different values: 62 to 65, then 80 to 90.
				TestSpecial[21800] = 62;
				TestSpecial[21801] = 63;
				TestSpecial[21802] = 64;
				TestSpecial[21803] = 65;

				TestSpecial[21804] = 80;
				TestSpecial[21805] = 81;
				TestSpecial[21806] = 82;
				TestSpecial[21807] = 83;
				TestSpecial[21808] = 84;
				TestSpecial[21809] = 85;
				TestSpecial[21810] = 86;
				TestSpecial[21811] = 87;
				TestSpecial[21812] = 88;
				TestSpecial[21813] = 89;
				TestSpecial[21814] = 90;

				// Within each button run the last three codes share a value (69, 67, 66, 68), and
				// all of 8128..8139 share 70.
				TestSpecial[8104] = 69;
				TestSpecial[8105] = 69;
				TestSpecial[8106] = 69;
				TestSpecial[8111] = 67;
				TestSpecial[8112] = 67;
				TestSpecial[8113] = 67;
				TestSpecial[8118] = 66;
				TestSpecial[8119] = 66;
				TestSpecial[8120] = 66;
				TestSpecial[8125] = 68;
				TestSpecial[8126] = 68;
				TestSpecial[8127] = 68;

				TestSpecial[8128] = 70;
				TestSpecial[8129] = 70;
				TestSpecial[8130] = 70;
				TestSpecial[8131] = 70;
				TestSpecial[8132] = 70;
				TestSpecial[8133] = 70;
				TestSpecial[8134] = 70;
				TestSpecial[8135] = 70;
				TestSpecial[8136] = 70;
				TestSpecial[8137] = 70;
				TestSpecial[8138] = 70;
				TestSpecial[8139] = 70;

				// 20503 and 21403 share 71.
				TestSpecial[20503] = 71;
				TestSpecial[21403] = 71;
			}
			/// <summary>
			/// Negative codes return 0.
			/// </summary>
			static internal short Test(short index)
			{
				if (index < 0) return 0;
				return TestSpecial[index];
			}
		}
		/// <summary>
		/// Fifth table. Many codes get 1 and specific families get values from 2 to 19; several
		/// families are written after a first value of 1, which they replace.
		/// </summary>
		static internal class Emerald
		{
			static short[] TestEmerald;
			static internal void Init()
			{
				TestEmerald = new short[22123];
				// These first fourteen codes are the ones Special gives 6, 79, 44, 45, 7 and 1;
				// here they get 8, 18, 12, 13, 9 and 7.
				TestEmerald[316] = 8;
				TestEmerald[325] = 8;
				TestEmerald[716] = 18;
				TestEmerald[725] = 18;
				TestEmerald[1717] = 12;
				TestEmerald[1726] = 12;
				TestEmerald[1917] = 13;
				TestEmerald[1926] = 13;
				TestEmerald[916] = 9;
				TestEmerald[924] = 9;
				TestEmerald[516] = 7;
				TestEmerald[525] = 7;
				TestEmerald[2151] = 7;
				TestEmerald[994] = 7;

				TestEmerald[0] = 1;
				TestEmerald[41] = 1;
				TestEmerald[59] = 1;
				TestEmerald[20500] = 1;
				TestEmerald[21400] = 1;
				TestEmerald[21401] = 1;
				TestEmerald[20503] = 1;
				TestEmerald[21403] = 1;
				TestEmerald[20501] = 1;

				// 3800..3807 and 3900..3907 get 1 here, but the Amoeba loops below overwrite them
				// with 2, which is their final value.
				for (short k = 3800; k <= 3807; k++) TestEmerald[k] = 1;
				for (short k = 3900; k <= 3907; k++) TestEmerald[k] = 1;

				// One range sets 21404..21601 to 1, covering every code in that span that the turn
				// functions rotate.
				for (short k = 21404; k <= 21601; k++) TestEmerald[k] = 1;

				//  Game sinnvolle soliden flächen und materialien 
				TestEmerald[590] = 1;
				for (short k = 591; k <= 598; k++) TestEmerald[k] = 1;
				TestEmerald[544] = 1;
				TestEmerald[790] = 1;
				for (short k = 791; k <= 798; k++) TestEmerald[k] = 1;
				TestEmerald[744] = 1;
				TestEmerald[390] = 1;
				for (short k = 391; k <= 398; k++) TestEmerald[k] = 1;
				TestEmerald[344] = 1;
				TestEmerald[900] = 1;
				TestEmerald[941] = 1;
				TestEmerald[1700] = 1;
				TestEmerald[1745] = 1;
				TestEmerald[1900] = 1;
				TestEmerald[1945] = 1;
				TestEmerald[1100] = 1;
				TestEmerald[1141] = 1;
				TestEmerald[1300] = 1;
				TestEmerald[1363] = 1;
				TestEmerald[1541] = 1;
				TestEmerald[1500] = 1;
				for (short k = 20402; k <= 20409; k++) TestEmerald[k] = 1;
				TestEmerald[22100] = 1;
				TestEmerald[22102] = 1;
				TestEmerald[22105] = 1;
				TestEmerald[22107] = 1;
				TestEmerald[22110] = 1;
				TestEmerald[22112] = 1;
				TestEmerald[22115] = 1;
				TestEmerald[22117] = 1;

				for (short k = 20600; k <= 20607; k++) TestEmerald[k] = 1;
				for (short k = 8300; k <= 8310; k++) TestEmerald[k] = 1;
				TestEmerald[21200] = 1;
				for (short k = 2800; k <= 2812; k++) TestEmerald[k] = 1;
				for (short k = 2600; k <= 2601; k++) TestEmerald[k] = 1;
				for (short k = 2602; k <= 2603; k++) TestEmerald[k] = 1;
				TestEmerald[21301] = 1;
				TestEmerald[21302] = 1;

				// 6500..6553 and 21100..21117 all read 1 here; Boulder sets only 6500..6541 in the
				// 6500 range.
				for (short k = 6500; k <= 6553; k++) TestEmerald[k] = 1;
				for (short k = 21100; k <= 21117; k++) TestEmerald[k] = 1;

				// The sixteen codes of the 7300 and 7500 blocks that the turn functions cycle get
				// 1.
				TestEmerald[7308] = 1;
				TestEmerald[7317] = 1;
				TestEmerald[7326] = 1;
				TestEmerald[7335] = 1;
				TestEmerald[7508] = 1;
				TestEmerald[7517] = 1;
				TestEmerald[7526] = 1;
				TestEmerald[7535] = 1;
				TestEmerald[7345] = 1;
				TestEmerald[7354] = 1;
				TestEmerald[7363] = 1;
				TestEmerald[7372] = 1;
				TestEmerald[7545] = 1;
				TestEmerald[7554] = 1;
				TestEmerald[7563] = 1;
				TestEmerald[7572] = 1;

				TestEmerald[7700] = 1;
				TestEmerald[7701] = 1;
				TestEmerald[8700] = 1;
				TestEmerald[20504] = 1;

				TestEmerald[21700] = 1;
				TestEmerald[21701] = 1;

				TestEmerald[22120] = 1;
				TestEmerald[22121] = 1;
				TestEmerald[22122] = 1;

				TestEmerald[22104] = 1;
				TestEmerald[22109] = 1;
				TestEmerald[22114] = 1;
				TestEmerald[22119] = 1;

				for (short k = 21800; k <= 21814; k++) TestEmerald[k] = 1;

				TestEmerald[1373] = 1;
				TestEmerald[1374] = 1;
				TestEmerald[1375] = 1;
				TestEmerald[1376] = 1;
				TestEmerald[1377] = 1;

				TestEmerald[8100] = 1;
				TestEmerald[8101] = 1;
				TestEmerald[8102] = 1;
				TestEmerald[8103] = 1;
				TestEmerald[8104] = 1;
				TestEmerald[8105] = 1;
				TestEmerald[8106] = 1;

				TestEmerald[22003] = 1;
				TestEmerald[8107] = 1;
				TestEmerald[8108] = 1;
				TestEmerald[8109] = 1;
				TestEmerald[8110] = 1;
				TestEmerald[8111] = 1;
				TestEmerald[8112] = 1;
				TestEmerald[8113] = 1;

				TestEmerald[22001] = 1;
				TestEmerald[8114] = 1;
				TestEmerald[8115] = 1;
				TestEmerald[8116] = 1;
				TestEmerald[8117] = 1;
				TestEmerald[8118] = 1;
				TestEmerald[8119] = 1;
				TestEmerald[8120] = 1;

				TestEmerald[22000] = 1;
				TestEmerald[8121] = 1;
				TestEmerald[8122] = 1;
				TestEmerald[8123] = 1;
				TestEmerald[8124] = 1;
				TestEmerald[8125] = 1;
				TestEmerald[8126] = 1;
				TestEmerald[8127] = 1;

				TestEmerald[22002] = 1;
				TestEmerald[8128] = 1;
				TestEmerald[8129] = 1;
				TestEmerald[8130] = 1;
				TestEmerald[8131] = 1;
				TestEmerald[8132] = 1;
				TestEmerald[8133] = 1;
				TestEmerald[8134] = 1;
				TestEmerald[8135] = 1;
				TestEmerald[8136] = 1;
				TestEmerald[8137] = 1;
				TestEmerald[8138] = 1;
				TestEmerald[8139] = 1;

				// Amoeba
				for (short k = 3800; k <= 3807; k++) TestEmerald[k] = 2;
				// These Amoeba loops overwrite the 1 given to the same codes earlier, so they have
				// to stay after that assignment.
				for (short k = 3900; k <= 3907; k++) TestEmerald[k] = 2;

				// Drop
				TestEmerald[8400] = 3;

				// Slime
				for (short k = 5100; k <= 5441; k++) TestEmerald[k] = 4;
				TestEmerald[20003] = 4;

				// Final
				for (short k = 8000; k <= 8007; k++) TestEmerald[k] = 17;

				// Bombe
				for (short k = 6700; k <= 6726; k++) TestEmerald[k] = 5;
				// Each of the four 27-code runs gets its own value: 5, 10, 11 and 16.
				for (short k = 6800; k <= 6826; k++) TestEmerald[k] = 10;
				for (short k = 6900; k <= 6926; k++) TestEmerald[k] = 11;
				for (short k = 7000; k <= 7026; k++) TestEmerald[k] = 16;

				// Player
				TestEmerald[20000] = 6;
				TestEmerald[67] = 6;
				TestEmerald[49] = 6;
				TestEmerald[203] = 6;
				TestEmerald[176] = 6;
				TestEmerald[68] = 6;
				TestEmerald[50] = 6;
				TestEmerald[204] = 6;
				TestEmerald[177] = 6;

				TestEmerald[552] = 6;
				TestEmerald[507] = 6;
				TestEmerald[534] = 6;
				TestEmerald[588] = 6;
				TestEmerald[561] = 6;
				TestEmerald[553] = 6;
				TestEmerald[508] = 6;
				TestEmerald[535] = 6;
				TestEmerald[589] = 6;
				TestEmerald[562] = 6;

				TestEmerald[752] = 6;
				TestEmerald[707] = 6;
				TestEmerald[734] = 6;
				TestEmerald[788] = 6;
				TestEmerald[761] = 6;
				TestEmerald[753] = 6;
				TestEmerald[708] = 6;
				TestEmerald[735] = 6;
				TestEmerald[789] = 6;
				TestEmerald[762] = 6;

				TestEmerald[352] = 6;
				TestEmerald[307] = 6;
				TestEmerald[334] = 6;
				TestEmerald[388] = 6;
				TestEmerald[361] = 6;
				TestEmerald[353] = 6;
				TestEmerald[308] = 6;
				TestEmerald[335] = 6;
				TestEmerald[389] = 6;
				TestEmerald[362] = 6;

				TestEmerald[1753] = 6;
				TestEmerald[1708] = 6;
				TestEmerald[1735] = 6;
				TestEmerald[1789] = 6;
				TestEmerald[1762] = 6;
				TestEmerald[1805] = 6;
				TestEmerald[1754] = 6;
				TestEmerald[1709] = 6;
				TestEmerald[1736] = 6;
				TestEmerald[1790] = 6;
				TestEmerald[1763] = 6;
				TestEmerald[1806] = 6;

				TestEmerald[1953] = 6;
				TestEmerald[1908] = 6;
				TestEmerald[1935] = 6;
				TestEmerald[1989] = 6;
				TestEmerald[1962] = 6;
				TestEmerald[1954] = 6;
				TestEmerald[1909] = 6;
				TestEmerald[1936] = 6;
				TestEmerald[1990] = 6;
				TestEmerald[1963] = 6;

				TestEmerald[949] = 6;
				TestEmerald[985] = 6;
				TestEmerald[958] = 6;
				TestEmerald[950] = 6;
				TestEmerald[986] = 6;
				TestEmerald[959] = 6;
				TestEmerald[1149] = 6;
				TestEmerald[1185] = 6;
				TestEmerald[1158] = 6;
				TestEmerald[1150] = 6;
				TestEmerald[1186] = 6;
				TestEmerald[1159] = 6;

				TestEmerald[1345] = 6;
				TestEmerald[1372] = 6;
				TestEmerald[1309] = 6;
				TestEmerald[1336] = 6;
				TestEmerald[1549] = 6;
				TestEmerald[1585] = 6;
				TestEmerald[1558] = 6;
				TestEmerald[1550] = 6;
				TestEmerald[1586] = 6;
				TestEmerald[1559] = 6;

				// 2177 and 2178 get 14 instead of 6, just as Feld gives them 43 instead of 83.
				TestEmerald[2177] = 14;
				TestEmerald[2116] = 6;
				TestEmerald[2178] = 14;
				TestEmerald[2117] = 6;
				TestEmerald[101] = 6;
				TestEmerald[167] = 6;
				TestEmerald[102] = 6;
				TestEmerald[168] = 6;
				TestEmerald[3351] = 6;
				TestEmerald[3317] = 6;
				TestEmerald[3352] = 6;
				TestEmerald[3318] = 6;
				TestEmerald[3651] = 6;
				TestEmerald[3617] = 6;
				TestEmerald[3652] = 6;
				TestEmerald[3618] = 6;
				TestEmerald[4007] = 6;
				TestEmerald[4034] = 6;
				TestEmerald[4043] = 6;
				TestEmerald[4070] = 6;
				TestEmerald[4008] = 6;
				TestEmerald[4035] = 6;
				TestEmerald[4044] = 6;
				TestEmerald[4071] = 6;
				TestEmerald[4307] = 6;
				TestEmerald[4334] = 6;
				TestEmerald[4343] = 6;
				TestEmerald[4370] = 6;
				TestEmerald[4308] = 6;
				TestEmerald[4335] = 6;
				TestEmerald[4344] = 6;
				TestEmerald[4371] = 6;
				TestEmerald[4607] = 6;
				TestEmerald[4634] = 6;
				TestEmerald[4643] = 6;
				TestEmerald[4670] = 6;
				TestEmerald[4608] = 6;
				TestEmerald[4635] = 6;
				TestEmerald[4644] = 6;
				TestEmerald[4671] = 6;
				TestEmerald[5807] = 6;
				TestEmerald[5834] = 6;
				TestEmerald[5843] = 6;
				TestEmerald[5870] = 6;
				TestEmerald[5808] = 6;
				TestEmerald[5835] = 6;
				TestEmerald[5844] = 6;
				TestEmerald[5871] = 6;
				TestEmerald[6015] = 6;
				TestEmerald[6066] = 6;
				TestEmerald[6083] = 6;
				TestEmerald[6134] = 6;
				TestEmerald[6016] = 6;
				TestEmerald[6067] = 6;
				TestEmerald[6084] = 6;
				TestEmerald[6135] = 6;
				TestEmerald[6176] = 6;
				TestEmerald[6227] = 6;
				TestEmerald[6244] = 6;
				TestEmerald[6295] = 6;
				TestEmerald[6177] = 6;
				TestEmerald[6228] = 6;
				TestEmerald[6245] = 6;
				TestEmerald[6296] = 6;
				TestEmerald[4907] = 6;
				TestEmerald[4934] = 6;
				TestEmerald[4943] = 6;
				TestEmerald[4970] = 6;
				TestEmerald[4908] = 6;
				TestEmerald[4935] = 6;
				TestEmerald[4944] = 6;
				TestEmerald[4971] = 6;
				TestEmerald[5930] = 6;
				TestEmerald[5931] = 6;

				// Overwrites the 1 given to 20504 earlier in this method; its final value is 19.
				TestEmerald[20504] = 19;
			}
			/// <summary>
			/// Negative codes return 0.
			/// </summary>
			static internal short Test(short index)
			{
				if (index < 0) return 0;
				return TestEmerald[index];
			}
		}
		/// <summary>
		/// Sixth table. It mixes 1 for plain codes with family values up to 26, written in an order
		/// where later lists overwrite earlier ranges.
		/// </summary>
		static internal class Boulder
		{
			static short[] TestBoulder;
			static internal void Init()
			{
				// Among the entries written first, 84 and 134 get 16 and 16 and 24 get 15; Special
				// gives the same four codes 3 and 2.
				TestBoulder = new short[22123];
				//Overflow
				TestBoulder[84] = 16;
				TestBoulder[134] = 16;
				TestBoulder[16] = 15;
				TestBoulder[24] = 15;
				TestBoulder[0] = 1;
				TestBoulder[41] = 1;
				TestBoulder[59] = 1;
				TestBoulder[20500] = 1;
				TestBoulder[21401] = 1;
				TestBoulder[20503] = 1;
				TestBoulder[21403] = 1;
				TestBoulder[8700] = 1;
				TestBoulder[20504] = 1;

				for (short k = 20402; k <= 20409; k++) TestBoulder[k] = 1;

				//  Game sinnvolle soliden flächen und materialien 
				TestBoulder[590] = 1;
				for (short k = 591; k <= 598; k++) TestBoulder[k] = 1;
				TestBoulder[544] = 1;
				// This table also sets 580, 571, 780 and 771 in the 590 and 790 blocks, which
				// Emerald and Bomb leave at 0.
				TestBoulder[580] = 1;
				TestBoulder[571] = 1;

				TestBoulder[790] = 1;
				for (short k = 791; k <= 798; k++) TestBoulder[k] = 1;
				TestBoulder[744] = 1;
				TestBoulder[780] = 1;
				TestBoulder[771] = 1;

				// The 390 block gets 2 instead of 1, and the 1700 block gets 20 below, so these
				// families differ from the plain 1 entries.
				TestBoulder[390] = 2;
				for (short k = 391; k <= 398; k++) TestBoulder[k] = 2;
				TestBoulder[344] = 2;
				TestBoulder[380] = 2;
				TestBoulder[371] = 2;

				TestBoulder[1700] = 20;
				TestBoulder[1745] = 20;
				TestBoulder[1781] = 20;
				TestBoulder[1772] = 20;

				TestBoulder[1900] = 1;
				TestBoulder[1945] = 1;
				TestBoulder[1981] = 1;
				TestBoulder[1972] = 1;

				TestBoulder[1100] = 5;
				TestBoulder[1141] = 5;
				TestBoulder[1177] = 5;
				TestBoulder[1168] = 5;

				TestBoulder[1300] = 5;
				TestBoulder[1354] = 5;
				TestBoulder[1363] = 5;
				TestBoulder[1318] = 5;
				TestBoulder[1327] = 5;

				TestBoulder[1500] = 25;
				TestBoulder[1541] = 25;
				TestBoulder[1577] = 25;
				TestBoulder[1568] = 25;

				// The 900 block gets 10; the 1100 and 1300 blocks above get 5, and the 1500 block
				// gets 25.
				TestBoulder[900] = 10;
				TestBoulder[941] = 10;
				TestBoulder[977] = 10;
				TestBoulder[968] = 10;

				TestBoulder[21301] = 1;
				TestBoulder[21302] = 1;

				for (short k = 6500; k <= 6541; k++) TestBoulder[k] = 1;
				for (short k = 21100; k <= 21117; k++) TestBoulder[k] = 1;

				TestBoulder[21200] = 1;
				for (short k = 2800; k <= 2812; k++) TestBoulder[k] = 1;

				TestBoulder[7700] = 1;
				TestBoulder[7701] = 1;

				for (short k = 8100; k <= 8106; k++) { TestBoulder[k] = 1; }		// button
				TestBoulder[22003] = 1;
				for (short k = 8107; k <= 8113; k++) { TestBoulder[k] = 1; }		// button
				TestBoulder[22001] = 1;
				for (short k = 8114; k <= 8120; k++) { TestBoulder[k] = 1; }		// button
				TestBoulder[22000] = 1;
				for (short k = 8121; k <= 8127; k++) { TestBoulder[k] = 1; }		// button
				TestBoulder[22002] = 1;
				for (short k = 8128; k <= 8139; k++) { TestBoulder[k] = 1; }		// button

				// 20001 gets 3 and 20002 gets 17. These are the codes TurnLeft and TurnRight give
				// to the collapsing 2300 and 2400 codes.
				TestBoulder[20001] = 3;
				TestBoulder[20002] = 17;
				TestBoulder[8400] = 4;

				// 4009..4143 get 6 and 4309..4443 get 7, but the paired codes inside them, such as
				// 4034 and 4035, are reset to 14 further down.
				for (short k = 4009; k <= 4143; k++) TestBoulder[k] = 6;
				for (short k = 4309; k <= 4443; k++) TestBoulder[k] = 7;
				// 5809..5922 all read 8 until the list below resets 5834, 5835, 5843, 5844, 5870
				// and 5871 to 14.
				for (short k = 5809; k <= 5922; k++) TestBoulder[k] = 8;
				for (short k = 5872; k <= 5905; k++) TestBoulder[k] = 8;

				// 6017..6160 and 6178..6355 get 24. 6066, 6067, 6083, 6084, 6134, 6135 and their
				// counterparts in the 6169 block are reset to 14 below.
				for (short k = 6017; k <= 6160; k++) TestBoulder[k] = 24;
				for (short k = 6178; k <= 6355; k++) TestBoulder[k] = 24;
				for (short k = 6297; k <= 6330; k++) TestBoulder[k] = 24;

				// 4900..4988 get 9, and the paired codes 4907, 4908, 4934, 4935 and so on are
				// changed to 14 below.
				for (short k = 4900; k <= 4988; k++) { TestBoulder[k] = 9; }

				for (short k = 3800; k <= 3807; k++) TestBoulder[k] = 11;
				for (short k = 3900; k <= 3907; k++) TestBoulder[k] = 11;

				for (short k = 8000; k <= 8007; k++) TestBoulder[k] = 23;		// Mirror

				for (short k = 5100; k <= 5441; k++) TestBoulder[k] = 12;
				TestBoulder[20003] = 12;

				// The four 27-code runs get 13, 18, 19 and 22.
				for (short k = 6700; k <= 6726; k++) TestBoulder[k] = 13;
				for (short k = 6800; k <= 6826; k++) TestBoulder[k] = 18;
				for (short k = 6900; k <= 6926; k++) TestBoulder[k] = 19;
				for (short k = 7000; k <= 7026; k++) TestBoulder[k] = 22;

				// 14 goes to 20000 and the paired codes, the same codes Emerald gives 6 and Bomb
				// gives 12; this list has to come after the range loops it partly overwrites.
				TestBoulder[20000] = 14;
				TestBoulder[67] = 14;
				TestBoulder[49] = 14;
				TestBoulder[203] = 14;
				TestBoulder[176] = 14;
				TestBoulder[68] = 14;
				TestBoulder[50] = 14;
				TestBoulder[204] = 14;
				TestBoulder[177] = 14;

				TestBoulder[552] = 14;
				TestBoulder[507] = 14;
				TestBoulder[534] = 14;
				TestBoulder[588] = 14;
				TestBoulder[561] = 14;
				TestBoulder[553] = 14;
				TestBoulder[508] = 14;
				TestBoulder[535] = 14;
				TestBoulder[589] = 14;
				TestBoulder[562] = 14;

				TestBoulder[752] = 14;
				TestBoulder[707] = 14;
				TestBoulder[734] = 14;
				TestBoulder[788] = 14;
				TestBoulder[761] = 14;
				TestBoulder[753] = 14;
				TestBoulder[708] = 14;
				TestBoulder[735] = 14;
				TestBoulder[789] = 14;
				TestBoulder[762] = 14;

				TestBoulder[352] = 14;
				TestBoulder[307] = 14;
				TestBoulder[334] = 14;
				TestBoulder[388] = 14;
				TestBoulder[361] = 14;
				TestBoulder[353] = 14;
				TestBoulder[308] = 14;
				TestBoulder[335] = 14;
				TestBoulder[389] = 14;
				TestBoulder[362] = 14;

				TestBoulder[1753] = 14;
				TestBoulder[1708] = 14;
				TestBoulder[1735] = 14;
				TestBoulder[1789] = 14;
				TestBoulder[1762] = 14;
				TestBoulder[1805] = 14;
				TestBoulder[1754] = 14;
				TestBoulder[1709] = 14;
				TestBoulder[1736] = 14;
				TestBoulder[1790] = 14;
				TestBoulder[1763] = 14;
				TestBoulder[1806] = 14;

				TestBoulder[1953] = 14;
				TestBoulder[1908] = 14;
				TestBoulder[1935] = 14;
				TestBoulder[1989] = 14;
				TestBoulder[1962] = 14;
				TestBoulder[1954] = 14;
				TestBoulder[1909] = 14;
				TestBoulder[1936] = 14;
				TestBoulder[1990] = 14;
				TestBoulder[1963] = 14;

				TestBoulder[949] = 14;
				TestBoulder[985] = 14;
				TestBoulder[958] = 14;
				TestBoulder[950] = 14;
				TestBoulder[986] = 14;
				TestBoulder[959] = 14;
				TestBoulder[1149] = 14;
				TestBoulder[1185] = 14;
				TestBoulder[1158] = 14;
				TestBoulder[1150] = 14;
				TestBoulder[1186] = 14;
				TestBoulder[1159] = 14;

				// 1345 gets class 14, as in Feld and Bomb. 1354 keeps the 5 set above.
				TestBoulder[1345] = 14;
				TestBoulder[1372] = 14;
				TestBoulder[1309] = 14;
				TestBoulder[1336] = 14;
				TestBoulder[1549] = 14;
				TestBoulder[1585] = 14;
				TestBoulder[1558] = 14;
				TestBoulder[1550] = 14;
				TestBoulder[1586] = 14;
				TestBoulder[1559] = 14;

				// 2177 and 2178 get 21 instead of 14.
				TestBoulder[2177] = 21;
				TestBoulder[2116] = 14;
				TestBoulder[2178] = 21;
				TestBoulder[2117] = 14;
				TestBoulder[101] = 14;
				TestBoulder[167] = 14;
				TestBoulder[102] = 14;
				TestBoulder[168] = 14;
				TestBoulder[3351] = 14;
				TestBoulder[3317] = 14;
				TestBoulder[3352] = 14;
				TestBoulder[3318] = 14;
				TestBoulder[3651] = 14;
				TestBoulder[3617] = 14;
				TestBoulder[3652] = 14;
				TestBoulder[3618] = 14;
				TestBoulder[4007] = 14;
				TestBoulder[4034] = 14;
				TestBoulder[4043] = 14;
				TestBoulder[4070] = 14;
				TestBoulder[4008] = 14;
				TestBoulder[4035] = 14;
				TestBoulder[4044] = 14;
				TestBoulder[4071] = 14;
				TestBoulder[4307] = 14;
				TestBoulder[4334] = 14;
				TestBoulder[4343] = 14;
				TestBoulder[4370] = 14;
				TestBoulder[4308] = 14;
				TestBoulder[4335] = 14;
				TestBoulder[4344] = 14;
				TestBoulder[4371] = 14;
				TestBoulder[4607] = 14;
				TestBoulder[4634] = 14;
				TestBoulder[4643] = 14;
				TestBoulder[4670] = 14;
				TestBoulder[4608] = 14;
				TestBoulder[4635] = 14;
				TestBoulder[4644] = 14;
				TestBoulder[4671] = 14;
				TestBoulder[5807] = 14;
				TestBoulder[5834] = 14;
				TestBoulder[5843] = 14;
				TestBoulder[5870] = 14;
				TestBoulder[5808] = 14;
				TestBoulder[5835] = 14;
				TestBoulder[5844] = 14;
				TestBoulder[5871] = 14;
				TestBoulder[6015] = 14;
				TestBoulder[6066] = 14;
				TestBoulder[6083] = 14;
				TestBoulder[6134] = 14;
				TestBoulder[6016] = 14;
				TestBoulder[6067] = 14;
				TestBoulder[6084] = 14;
				TestBoulder[6135] = 14;
				TestBoulder[6176] = 14;
				TestBoulder[6227] = 14;
				TestBoulder[6244] = 14;
				TestBoulder[6295] = 14;
				TestBoulder[6177] = 14;
				TestBoulder[6228] = 14;
				TestBoulder[6245] = 14;
				TestBoulder[6296] = 14;
				TestBoulder[4907] = 14;
				TestBoulder[4934] = 14;
				TestBoulder[4943] = 14;
				TestBoulder[4970] = 14;
				TestBoulder[4908] = 14;
				TestBoulder[4935] = 14;
				TestBoulder[4944] = 14;
				TestBoulder[4971] = 14;
				TestBoulder[5930] = 14;
				TestBoulder[5931] = 14;

				// 20504 gets 26, overwriting its earlier 1.
				TestBoulder[20504] = 26;
			}
			/// <summary>
			/// Negative codes return 0.
			/// </summary>
			static internal short Test(short index)
			{
				if (index < 0) return 0;
				return TestBoulder[index];
			}
		}
		/// <summary>
		/// Seventh table: 1 for plain codes, small family values, and 12 for the paired codes.
		/// </summary>
		static internal class Bomb
		{
			static short[] TestBomb;
			static internal void Init()
			{
				TestBomb = new short[22123];
				// 1116, 1124, 1516 and 1524 get 6; Special gives the same four codes 4 and 77.
				TestBomb[1116] = 6;
				TestBomb[1124] = 6;
				TestBomb[1516] = 6;
				TestBomb[1524] = 6;
				TestBomb[0] = 1;
				TestBomb[41] = 1;
				TestBomb[59] = 1;
				TestBomb[20500] = 1;
				TestBomb[21401] = 1;
				TestBomb[20503] = 1;
				TestBomb[21403] = 1;

				//  Game sinnvolle soliden flächen und materialien 
				TestBomb[590] = 1;
				for (short k = 591; k <= 598; k++) TestBomb[k] = 1;
				TestBomb[544] = 1;
				TestBomb[790] = 1;
				for (short k = 791; k <= 798; k++) TestBomb[k] = 1;
				TestBomb[744] = 1;
				TestBomb[390] = 1;
				for (short k = 391; k <= 398; k++) TestBomb[k] = 1;
				TestBomb[344] = 1;
				TestBomb[1700] = 1;
				TestBomb[1745] = 1;
				TestBomb[1900] = 1;
				TestBomb[1945] = 1;
				TestBomb[900] = 1;
				TestBomb[941] = 1;
				TestBomb[1100] = 1;
				TestBomb[1141] = 1;
				TestBomb[1300] = 1;
				TestBomb[1500] = 1;
				TestBomb[1541] = 1;
				TestBomb[21301] = 1;
				TestBomb[21302] = 1;
				TestBomb[8700] = 1;
				TestBomb[20504] = 1;
				for (short k = 20402; k <= 20409; k++) TestBomb[k] = 1;
				for (short k = 6500; k <= 6553; k++) TestBomb[k] = 1;
				for (short k = 21100; k <= 21117; k++) TestBomb[k] = 1;
				TestBomb[21200] = 1;
				for (short k = 2800; k <= 2812; k++) TestBomb[k] = 1;
				TestBomb[7700] = 1;
				TestBomb[7701] = 1;

				for (short k = 8100; k <= 8106; k++) { TestBomb[k] = 1; }		// button
				TestBomb[22003] = 1;
				for (short k = 8107; k <= 8113; k++) { TestBomb[k] = 1; }		// button
				TestBomb[22001] = 1;
				for (short k = 8114; k <= 8120; k++) { TestBomb[k] = 1; }		// button
				TestBomb[22000] = 1;
				for (short k = 8121; k <= 8127; k++) { TestBomb[k] = 1; }		// button
				TestBomb[22002] = 1;
				for (short k = 8128; k <= 8139; k++) { TestBomb[k] = 1; }		// button

				TestBomb[22100] = 1;
				TestBomb[22102] = 1;
				TestBomb[22105] = 1;
				TestBomb[22107] = 1;
				TestBomb[22110] = 1;
				TestBomb[22112] = 1;
				TestBomb[22115] = 1;
				TestBomb[22117] = 1;

				// 20001 and 20002 both get 11 here, as do both 16-code blocks below, whereas
				// Boulder gives 20001 and 20002 different values.
				TestBomb[8400] = 2;
				TestBomb[20001] = 11;
				TestBomb[20002] = 11;

				for (short k = 20100; k <= 20115; k++) TestBomb[k] = 11;			// Block
				for (short k = 21602; k <= 21617; k++) TestBomb[k] = 11;			// Block

				// The four 27-code runs get 3, 4, 5 and 10.
				for (short k = 6700; k <= 6726; k++) TestBomb[k] = 3;
				for (short k = 6800; k <= 6826; k++) TestBomb[k] = 4;
				for (short k = 6900; k <= 6926; k++) TestBomb[k] = 5;
				for (short k = 7000; k <= 7026; k++) TestBomb[k] = 10;

				// The paired codes get 12, except 2177 and 2178, which get 9 below.
				TestBomb[20000] = 12;
				TestBomb[67] = 12;
				TestBomb[49] = 12;
				TestBomb[203] = 12;
				TestBomb[176] = 12;
				TestBomb[68] = 12;
				TestBomb[50] = 12;
				TestBomb[204] = 12;
				TestBomb[177] = 12;

				TestBomb[552] = 12;
				TestBomb[507] = 12;
				TestBomb[534] = 12;
				TestBomb[588] = 12;
				TestBomb[561] = 12;
				TestBomb[553] = 12;
				TestBomb[508] = 12;
				TestBomb[535] = 12;
				TestBomb[589] = 12;
				TestBomb[562] = 12;

				TestBomb[752] = 12;
				TestBomb[707] = 12;
				TestBomb[734] = 12;
				TestBomb[788] = 12;
				TestBomb[761] = 12;
				TestBomb[753] = 12;
				TestBomb[708] = 12;
				TestBomb[735] = 12;
				TestBomb[789] = 12;
				TestBomb[762] = 12;

				TestBomb[352] = 12;
				TestBomb[307] = 12;
				TestBomb[334] = 12;
				TestBomb[388] = 12;
				TestBomb[361] = 12;
				TestBomb[353] = 12;
				TestBomb[308] = 12;
				TestBomb[335] = 12;
				TestBomb[389] = 12;
				TestBomb[362] = 12;

				TestBomb[1753] = 12;
				TestBomb[1708] = 12;
				TestBomb[1735] = 12;
				TestBomb[1789] = 12;
				TestBomb[1762] = 12;
				TestBomb[1805] = 12;
				TestBomb[1754] = 12;
				TestBomb[1709] = 12;
				TestBomb[1736] = 12;
				TestBomb[1790] = 12;
				TestBomb[1763] = 12;
				TestBomb[1806] = 12;

				TestBomb[1953] = 12;
				TestBomb[1908] = 12;
				TestBomb[1935] = 12;
				TestBomb[1989] = 12;
				TestBomb[1962] = 12;
				TestBomb[1954] = 12;
				TestBomb[1909] = 12;
				TestBomb[1936] = 12;
				TestBomb[1990] = 12;
				TestBomb[1963] = 12;

				TestBomb[949] = 12;
				TestBomb[985] = 12;
				TestBomb[958] = 12;
				TestBomb[950] = 12;
				TestBomb[986] = 12;
				TestBomb[959] = 12;
				TestBomb[1149] = 12;
				TestBomb[1185] = 12;
				TestBomb[1158] = 12;
				TestBomb[1150] = 12;
				TestBomb[1186] = 12;
				TestBomb[1159] = 12;

				TestBomb[1549] = 12;
				TestBomb[1585] = 12;
				TestBomb[1558] = 12;
				TestBomb[1550] = 12;
				TestBomb[1586] = 12;
				TestBomb[1559] = 12;
				TestBomb[1345] = 12;
				TestBomb[1372] = 12;
				TestBomb[1309] = 12;
				TestBomb[1336] = 12;

				TestBomb[2177] = 9;
				TestBomb[2116] = 12;
				TestBomb[2178] = 9;
				TestBomb[2117] = 12;
				TestBomb[101] = 12;
				TestBomb[167] = 12;
				TestBomb[102] = 12;
				TestBomb[168] = 12;
				TestBomb[3351] = 12;
				TestBomb[3317] = 12;
				TestBomb[3352] = 12;
				TestBomb[3318] = 12;
				TestBomb[3651] = 12;
				TestBomb[3617] = 12;
				TestBomb[3652] = 12;
				TestBomb[3618] = 12;
				TestBomb[4007] = 12;
				TestBomb[4034] = 12;
				TestBomb[4043] = 12;
				TestBomb[4070] = 12;
				TestBomb[4008] = 12;
				TestBomb[4035] = 12;
				TestBomb[4044] = 12;
				TestBomb[4071] = 12;
				TestBomb[4307] = 12;
				TestBomb[4334] = 12;
				TestBomb[4343] = 12;
				TestBomb[4370] = 12;
				TestBomb[4308] = 12;
				TestBomb[4335] = 12;
				TestBomb[4344] = 12;
				TestBomb[4371] = 12;
				TestBomb[4607] = 12;
				TestBomb[4634] = 12;
				TestBomb[4643] = 12;
				TestBomb[4670] = 12;
				TestBomb[4608] = 12;
				TestBomb[4635] = 12;
				TestBomb[4644] = 12;
				TestBomb[4671] = 12;
				TestBomb[5807] = 12;
				TestBomb[5834] = 12;
				TestBomb[5843] = 12;
				TestBomb[5870] = 12;
				TestBomb[5808] = 12;
				TestBomb[5835] = 12;
				TestBomb[5844] = 12;
				TestBomb[5871] = 12;
				TestBomb[6015] = 12;
				TestBomb[6066] = 12;
				TestBomb[6083] = 12;
				TestBomb[6134] = 12;
				TestBomb[6016] = 12;
				TestBomb[6067] = 12;
				TestBomb[6084] = 12;
				TestBomb[6135] = 12;
				TestBomb[6176] = 12;
				TestBomb[6227] = 12;
				TestBomb[6244] = 12;
				TestBomb[6295] = 12;
				TestBomb[6177] = 12;
				TestBomb[6228] = 12;
				TestBomb[6245] = 12;
				TestBomb[6296] = 12;
				TestBomb[4907] = 12;
				TestBomb[4934] = 12;
				TestBomb[4943] = 12;
				TestBomb[4970] = 12;
				TestBomb[4908] = 12;
				TestBomb[4935] = 12;
				TestBomb[4944] = 12;
				TestBomb[4971] = 12;
				TestBomb[5930] = 12;
				TestBomb[5931] = 12;

				// 20504 gets 13, overwriting its 1 from above.
				TestBomb[20504] = 13;
			}
			/// <summary>
			/// Negative codes return 0.
			/// </summary>
			static internal short Test(short index)
			{
				if (index < 0) return 0;
				return TestBomb[index];
			}
		}
		/// <summary>
		/// Flag test computed from ranges rather than a table, so it needs no Init.
		/// </summary>
		static internal class Move
		{
			static internal bool Test(short index)
			{
				// Ten inclusive ranges in the 4000 and 4300 blocks; codes between them are
				// excluded. For example, 4018, 4054 and 4072 give false, while 4017 and 4073 give
				// true.
				if ((index >= 4010 && index <= 4017) ||
				   (index >= 4019 && index <= 4026) ||
				   (index >= 4046 && index <= 4053) ||
				   (index >= 4055 && index <= 4062) ||
				   (index >= 4073 && index <= 4143) ||
				   (index >= 4310 && index <= 4317) ||
				   (index >= 4319 && index <= 4326) ||
				   (index >= 4346 && index <= 4353) ||
				   (index >= 4355 && index <= 4362) ||
				   (index >= 4373 && index <= 4443)) return true;
				// Reached by every code outside the ranges, negative codes included.
				return false;
			}
		}
		/// <summary>
		/// Returns 1 for a fixed list of codes and 0 for all others. It is a switch, so it needs no
		/// Init and accepts any short.
		/// </summary>
		static internal class BugShip
		{
			static internal short Test(short index)
			{
				switch (index)
				{
					// The list covers 3200..3203, 3500..3503, the adjacent pairs in 5100..5549
					// that Feld gives 20 (for example 5107 and 5108), 8000, 8708, 8709, 20003 and
					// 20200..20207.
					case 3200: case 3201: case 3202: case 3203:
					case 3500: case 3501: case 3502: case 3503:
					case 5107: case 5108: case 5116: case 5117: case 5125: case 5126: case 5134: case 5135: case 5143: case 5144:
					case 5152: case 5153: case 5161: case 5162: case 5170: case 5171: case 5179: case 5180: case 5188: case 5189:
					case 5197: case 5198: case 5206: case 5207: case 5215: case 5216: case 5224: case 5225: case 5233: case 5234:
					case 5242: case 5243: case 5251: case 5252: case 5260: case 5261: case 5269: case 5270: case 5287: case 5288:
					case 5305: case 5306: case 5314: case 5315: case 5323: case 5324: case 5332: case 5333: case 5341: case 5342:
					case 5350: case 5351: case 5359: case 5360: case 5368: case 5369: case 5377: case 5378: case 5386: case 5387:
					case 5395: case 5396: case 5404: case 5405: case 5413: case 5414: case 5422: case 5423: case 5431: case 5432:
					case 5440: case 5441: case 5449: case 5450: case 5458: case 5459: case 5467: case 5468: case 5476: case 5477:
					case 5485: case 5486: case 5494: case 5495: case 5503: case 5504: case 5512: case 5513: case 5521: case 5522:
					case 5530: case 5531: case 5539: case 5540: case 5548: case 5549: case 8000: case 8708: case 8709: case 20003:
					case 20200: case 20201: case 20202: case 20203: case 20204: case 20205: case 20206: case 20207: return 1;
				}
				return 0;
			}
		}
		/// <summary>
		/// Returns 1 for a longer fixed list of codes and 0 for the rest; like BugShip, it is a
		/// plain switch with no table behind it.
		/// </summary>
		static internal class Mine2
		{
			static internal short Test(short index)
			{
				// The list includes the codes DoSomething gives 8, 9 and 50, the 20-valued codes
				// in 5100..5549 without their lower neighbours, and the whole runs 4972..4988,
				// 5906..5931, 6136..6160 and 6331..6355.
				switch (index)
				{
					case 3200: case 3201: case 3202: case 3203:
					case 3500: case 3501: case 3502: case 3503:
					case 4017: case 4026: case 4053: case 4062:
					case 4080: case 4089: case 4098: case 4107: case 4116: case 4125: case 4134: case 4143:
					case 4317: case 4326: case 4353: case 4362:
					case 4380: case 4389: case 4398: case 4407: case 4416: case 4425: case 4434: case 4443:
					case 4617: case 4626: case 4653: case 4662:
					case 4680: case 4689: case 4698: case 4707: case 4716: case 4725: case 4734: case 4743: case 4752: case 4761: case 4770: case 4779:
					case 4917: case 4926: case 4953: case 4962:
					case 4972: case 4973: case 4974: case 4975: case 4976: case 4977: case 4978: case 4979: case 4980: case 4981:
					case 4982: case 4983: case 4984: case 4985: case 4986: case 4987: case 4988:
					case 5108: case 5117: case 5126: case 5135: case 5144: case 5153: case 5162: case 5171: case 5180: case 5189:
					case 5198: case 5207: case 5216: case 5225: case 5234: case 5243: case 5252: case 5261: case 5270: case 5288:
					case 5306: case 5315: case 5324: case 5333: case 5342: case 5351: case 5360: case 5369: case 5378: case 5387:
					case 5396: case 5405: case 5414: case 5423: case 5432: case 5441: case 5450: case 5459: case 5468: case 5477:
					case 5486: case 5495: case 5504: case 5513: case 5522: case 5531: case 5540: case 5549:
					case 5817: case 5826: case 5853: case 5862:
					case 5880: case 5889: case 5896: case 5905:
					case 5906: case 5907: case 5908: case 5909: case 5910: case 5911: case 5912: case 5913: case 5914: case 5915:
					case 5916: case 5917: case 5918: case 5919: case 5920: case 5921: case 5922: case 5923: case 5924: case 5925:
					case 5926: case 5927: case 5928: case 5929: case 5930: case 5931:
					case 6033: case 6050: case 6101: case 6118:
					case 6136: case 6137: case 6138: case 6139: case 6140: case 6141: case 6142: case 6143: case 6144: case 6145:
					case 6146: case 6147: case 6148: case 6149: case 6150: case 6151: case 6152: case 6153: case 6154: case 6155:
					case 6156: case 6157: case 6158: case 6159: case 6160:
					case 6194: case 6211: case 6262: case 6279: case 6305: case 6314: case 6321: case 6330:
					case 6331: case 6332: case 6333: case 6334: case 6335: case 6336: case 6337: case 6338: case 6339: case 6340:
					case 6341: case 6342: case 6343: case 6344: case 6345: case 6346: case 6347: case 6348: case 6349: case 6350:
					case 6351: case 6352: case 6353: case 6354: case 6355: case 8709: case 20003: case 20200: case 20201: case 20202:
					case 20203: case 20204: case 20205: case 20206: case 20207: return 1;
				}
				return 0;
			}
		}
		/// <summary>
		/// True for 3200..3203, 20200..20203 and everything from 20300 to 22122, the top index of
		/// the tables. 20204..20299 are not included.
		/// </summary>
		static internal class Amoeba1Stop
		{
			static internal bool Test(short index)
			{
				if ((index >= 3200 && index <= 3203) || (index >= 20200 && index <= 20203) || (index >= 20300 && index <= 22122)) return true;
				return false;
			}
		}
		/// <summary>
		/// Same shape with 3500..3503 and 20204..20207 in place of the first two ranges.
		/// 20300..22122 is shared, so a code such as 21000 is true for both stop tests.
		/// </summary>
		static internal class Amoeba2Stop
		{
			static internal bool Test(short index)
			{
				if ((index >= 3500 && index <= 3503) || (index >= 20204 && index <= 20207) || (index >= 20300 && index <= 22122)) return true;
				return false;
			}
		}
		/// <summary>
		/// True for 48 codes between 5101 and 5542, plus 8702; false for everything else.
		/// </summary>
		static internal class PlayMove
		{
			static internal bool Test(short index)
			{
				switch (index)
				{
					// The codes are mostly nine apart starting at 5101, but 5272 and 5290 are
					// skipped: the list goes 5263, 5281, 5299.
					case 5101:
					case 5110:
					case 5119:
					case 5128:
					case 5137:
					case 5146:
					case 5155:
					case 5164:
					case 5173:
					case 5182:
					case 5191:
					case 5200:
					case 5209:
					case 5218:
					case 5227:
					case 5236:
					case 5245:
					case 5254:
					case 5263:
					case 5281:
					case 5299:
					case 5308:
					case 5317:
					case 5326:
					case 5335:
					case 5344:
					case 5353:
					case 5362:
					case 5371:
					case 5380:
					case 5389:
					case 5398:
					case 5407:
					case 5416:
					case 5425:
					case 5434:
					case 5443:
					case 5452:
					case 5461:
					case 5470:
					case 5479:
					case 5488:
					case 5497:
					case 5506:
					case 5515:
					case 5524:
					case 5533:
					case 5542:
					case 8702: return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Returns 2 for 1, 2, 5, 6, 9, 10, 13 and 14, that is, the values 0..15 whose remainder
		/// modulo 4 is 1 or 2. Every other value, including negatives and anything from 15 up,
		/// returns 0.
		/// </summary>
		static internal class CheckUp
		{
			static internal short Test(short index)
			{
				switch (index)
				{
					case 1:
						return 2;
					case 2:
						return 2;
					case 5:
						return 2;
					case 6:
						return 2;
					case 9:
						return 2;
					case 10:
						return 2;
					case 13:
						return 2;
					case 14:
						return 2;
				}
				return 0;
			}
		}
		/// <summary>
		/// Returns 1 for the even values 0 to 14 and 0 otherwise; for example, 6 gives 1 and 7
		/// gives 0.
		/// </summary>
		static internal class CheckDown
		{
			static internal short Test(short index)
			{
				switch (index)
				{
					case 0:
						return 1;
					case 2:
						return 1;
					case 4:
						return 1;
					case 6:
						return 1;
					case 8:
						return 1;
					case 10:
						return 1;
					case 12:
						return 1;
					case 14:
						return 1;
				}
				return 0;
			}
		}
		/// <summary>
		/// Returns 8 for 7 through 14 and 0 otherwise. The four Check classes return 2, 1, 8 and 4,
		/// which are distinct bits, so their results for one index can be combined with | or +
		/// without overlap.
		/// </summary>
		static internal class CheckLeft
		{
			static internal short Test(short index)
			{
				switch (index)
				{
					case 7:
						return 8;
					case 8:
						return 8;
					case 9:
						return 8;
					case 10:
						return 8;
					case 11:
						return 8;
					case 12:
						return 8;
					case 13:
						return 8;
					case 14:
						return 8;
				}
				return 0;
			}
		}
		/// <summary>
		/// Returns 4 when the index is 3 to 6 or 11 to 14, that is, its remainder modulo 8 is 3 to
		/// 6 within 0..15; for example, 12 gives 4 and 9 gives 0.
		/// </summary>
		static internal class CheckRight
		{
			static internal short Test(short index)
			{
				switch (index)
				{
					case 3:
						return 4;
					case 4:
						return 4;
					case 5:
						return 4;
					case 6:
						return 4;
					case 11:
						return 4;
					case 12:
						return 4;
					case 13:
						return 4;
					case 14:
						return 4;
				}
				return 0;
			}
		}
		/// <summary>
		/// Maps 0 → 1, 1 → 0, 2 → 1, 3 → 2, and every other value to 0, so index 1 and any unlisted
		/// index give the same result.
		/// </summary>
		static internal class BeltArray
		{
			static internal short Test(short index)
			{
				switch (index)
				{
					case 0:
						return 1;
					case 1:
						return 0;
					case 2:
						return 1;
					case 3:
						return 2;
				}
				return 0;
			}
		}
		/// <summary>
		/// True for 2, 6, 10, 14, 18 and 22, the values from 2 to 22 that leave remainder 2 when
		/// divided by 4. For example, 10 is true, while 12 and 26 are false.
		/// </summary>
		static internal class ShieldTimeBlit
		{
			static internal bool Test(short index)
			{
				switch (index)
				{
					case 2:
					case 6:
					case 10:
					case 14:
					case 18:
					case 22: return true;
				}
				return false;
			}
		}
		/// <summary>
		/// True for 2, 10, 18, 26 and 34, the values from 2 to 34 with remainder 2 modulo 8. For
		/// example, 18 is true here and for ShieldTimeBlit, while 6 is true only for
		/// ShieldTimeBlit.
		/// </summary>
		static internal class AcidBlit
		{
			static internal bool Test(short index)
			{
				switch (index)
				{
					case 2:
					case 10:
					case 18:
					case 26:
					case 34: return true;
				}
				return false;
			}
		}
	}
}
