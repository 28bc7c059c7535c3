/*
 * Names display groups by integer value in steps of ten, some with a follow-on value.
 */
using System.Windows.Forms;

namespace StarterView
{
    public enum viewerGroup
    {
        DisplayGroupIdent = 0,
        DisplayGroupSetting = 10,
        /// <summary>
        /// One above DisplayGroupSetting, within the same tens band.
        /// </summary>
        DisplayGroupSetting2 = 11,
        DisplayGroupDynamic = 20,
        DisplayGroupDynamic2 = 21,
        DisplayGroupAdvanced = 30,
        DisplayGroupNeutral = 40,
        DisplayGroupHidden = 50
    }
}
