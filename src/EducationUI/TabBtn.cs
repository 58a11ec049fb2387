/*
 * Adds setTitleLabel, which writes one name into both title labels so the two always show the same
 * text.
 */
namespace EducationUI
{
    using UnityEngine;
    using DG.Tweening;
    using FairyGUI;

    public partial class TabBtn : GButton
    {
        public void setTitleLabel(string name)
        {
            this.titleLabel.text = name;
            this.titleLabel1.text = name;
        }
    }
}
