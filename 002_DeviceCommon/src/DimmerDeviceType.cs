/*
 * Holds fixed lists of integer device type codes, one static array per dimmer family or feature,
 * with no methods or logic. The lists overlap heavily: one code can belong to many feature lists,
 * and several lists are strict subsets of others, so a change to one family may need matching
 * edits in related arrays. The arrays are shared by every user of the class. `readonly` only fixes
 * the reference, so elements can still be overwritten at run time.
 */
using System;
using System.Windows.Forms;

namespace DeviceCommon
{
    [Serializable]
    public static class DimmerDeviceType
    {
        /// <summary>
        /// Master list of dimmer codes, grouped in rows but not sorted. The code 41 appears in two
        /// rows; a membership test gives the same answer with or without the repeat.
        /// </summary>
        public static readonly int[] RENVETODimmerDeviceTypeList = { 
                                                                    1, 2, 3, 4, 5, 6, 7, 8, 9, 13, 14, 15, 17, 36, 37, 44, 45, 46,
                                                                    25, 26, 27, 28, 30, 35, 41,
                                                                    596, 599, 600, 601, 602, 603, 606, 607, 608, 609, 610, 611, 612, 613, 852,
                                                                    614, 615, 616, 617, 618, 619, 620, 621, 627,
                                                                    630, 631, 632, 633, 634, 635, 636,
                                                                    455, 468, 470, 622, 626, 654, 623, 5800,
                                                                    639, 640, 641, 642, 643, 644, 645, 646, 651, 652, 653, 637, 638, 649,
                                                                    40, 41, 42, 43, 4300, 4301, 4302, 4303, 4304, 4305, 14301,
                                                                    10468, 655, 10614, 10615, 10617, 10619, 10620, 10621, 10622
                                                               };

        public static readonly int[] DimmerModuleV2DimCurve = { 596, 599, 606, 607, 608, 609, 610, 611, 612, 613, 614, 615, 616, 617, 618, 619, 620, 621, 622, 626, 852, 630, 631, 632, 633, 634, 635, 636, 637, 638, 655, 639, 640, 641, 642, 643, 644, 645, 651, 652, 653, 654, 10614, 10615, 10617, 10619, 10620, 10621, 10622 };

        public static readonly int[] AllMRD0To10V = { 36, 455, 468, 470, 646, 10468, 649 };

        /// <summary>
        /// Same as AllMRD0To10V without 646.
        /// </summary>
        public static readonly int[] Dimmer010V = { 36, 455, 468, 470, 10468, 649 };

        /// <summary>
        /// Subset of Dimmer010V, leaving out 36 and 470.
        /// </summary>
        public static readonly int[] DimmerMRDAHas10VSpecial = { 455, 468, 10468, 649 };

        /// <summary>
        /// The DALI lists nest. This list adds 40 to 43 to the HK list. The HK list adds 4300 to
        /// the curve list. The curve list contains both the custom-scene list and the
        /// colour-temperature list.
        /// </summary>
        public static readonly int[] DALIDimmerDeviceTypeLists = { 40, 41, 42, 43, 4300, 4301, 4302, 4303, 4304, 4305, 14301 };

        public static readonly int[] DALIHKDimmerDeviceTypleList = { 4300, 4301, 4302, 4303, 4304, 4305, 14301 };

        public static readonly int[] DALIDimmerWithCurveDeviceTyple = { 4301, 4302, 4303, 4304, 4305, 14301 };

        public static readonly int[] DALIDimmerWithCustomSceneDeviceTyple = { 4302, 4304, 4305 };

        public static readonly int[] DALIDimmerDeviceTypeWithColorTemperature = { 4303, 4304, 4305 };

        /// <summary>
        /// Exactly the codes shared by the custom-scene and colour-temperature lists, so membership
        /// here implies membership in both.
        /// </summary>
        public static readonly int[] DALIDimmerWith64CustomSceneDeviceTyple = { 4304, 4305 };

        /// <summary>
        /// The DALI curve codes plus four non-DALI modules (630, 637, 638, 655). The two-curve list
        /// below is a subset of these.
        /// </summary>
        public static readonly int[] DimmerWithCustomCurveDeviceType = { 4301, 4302, 4303, 4304, 4305, 14301, 630, 637, 638, 655 };

        public static readonly int[] DimmerWithTwoCustomCurveDeviceType = { 655 };

        /// <summary>
        /// 3501 and 3502 do not appear in the master list, so a code can be in a feature list
        /// without being in RENVETODimmerDeviceTypeList.
        /// </summary>
        public static readonly int[] DimmerModuleHasVoltageSelection = { 44, 45, 610, 611, 612, 614, 615, 616, 617, 639, 640, 641, 651, 652, 653, 3501, 3502, 10614, 10615, 10617 };

        public static readonly int[] DimmerModuleHasTrailingLeading = { 606, 607, 608, 609, 610, 611, 612 };

        public static readonly int[] DimmerLeadingDeviceTypeList = { 614, 615, 616, 617, 630, 637, 638, 10614, 10615, 10617 };

        public static readonly int[] DimmerHasEachTraidingLeadingDeviceTypeList = { 630, 631, 632, 633, 634, 635, 636, 637, 638, 639, 640, 641, 642, 643, 644, 655, 10619, 10620, 10621, 651, 652, 653 };

        public static readonly int[] DimmerTraidingLeadingProblemDeviceTypeList = { 618, 619, 620, 621, 654, 655, 634, 635, 636, 642, 643, 644, 10619, 10620, 10621 };

        /// <summary>
        /// 656 and 657 are likewise absent from the master list.
        /// </summary>
        public static readonly int[] DimmerHasChannelLink = { 630, 656, 637, 657, 638, 655, 645 };

        public static readonly int[] LEDDimmerDeviceList = { 613, 622, 627 };

        public static readonly int[] DimmerHasCombinationDimmingLimit = { 630, 631, 632, 633, 634, 635, 636, 637, 638, 639, 640, 641, 642, 643, 644, 655, 651, 652, 653 };

        /// <summary>
        /// Not `readonly`, so the field itself can be reassigned. It is OldHighPerfoMance without 1
        /// and 27.
        /// </summary>
        public static int[] DimmerModuleOldHighPerfoManceWith99Scene = { 4, 5, 7, 8, 9, 26 };

        /// <summary>
        /// Subset of OldHighPerfoMance, leaving out 4, 5 and 8.
        /// </summary>
        public static readonly int[] DimmerModuleOldHighPerfoManceHasFireSetting = { 7, 9, 26, 27 };

        public static readonly int[] DimmerWithNewHighPower = { 626, 654 };

        public static readonly int[] DimmerJustWithChannelRemark = { 627 };

        public static readonly int[] DimmerWithoutBroadcast = { 645 };

        public static readonly int[] DimmerModuleOldHighPerfoMance = { 1, 4, 5, 7, 8, 9, 26, 27 };

        public static readonly int[] DimmerModuleHasTemperatureDeviceTypeList = { 606, 607, 608, 609, 610, 611, 612, 614, 615, 616, 617, 618, 619, 620, 621, 627, 630, 631, 632, 633, 634, 635, 636, 637, 638, 655, 639, 640, 641, 642, 643, 644, 645, 651, 652, 653, 10614, 10615, 10617, 10619, 10620, 10621 };

        /// <summary>
        /// Runs 606 to 622 contiguously, so 613 and 622 are included as well as the modules with
        /// temperature support.
        /// </summary>
        public static readonly int[] DimmerModuleHasProblemDeviceType = { 606, 607, 608, 609, 610, 611, 612, 613, 614, 615, 616, 617, 618, 619, 620, 621, 622 };

        /// <summary>
        /// Not `readonly`, so the whole array, not just its elements, can be replaced at run time.
        /// </summary>
        public static int[] DimmerModuleWithOneSequence = { 15, 25, 28, 36, 455, 468, 470, 600, 601, 602, 606, 607, 608, 609, 610, 611, 612, 613, 614, 615, 616, 617, 618, 619, 620, 621, 622, 626, 630, 631, 632, 633, 634, 635, 636, 637, 638, 655, 654, 639, 640, 641, 642, 643, 644, 649, 651, 652, 653, 10468, 10614, 10615, 10617, 10619, 10620, 10621, 10622 };
    }
}
