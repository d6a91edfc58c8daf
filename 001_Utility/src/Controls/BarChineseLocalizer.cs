/*
 * Supplies Chinese text for the DevExpress toolbar UI by overriding the bar localizer. A fixed set
 * of BarString keys maps to Chinese strings, and every other key falls through to the base
 * localizer.
 */
using DevExpress.XtraBars.Localization;

namespace Utility.Controls
{
    /// <summary>
    /// Used to localize bar items to chinese.
    /// </summary>
    public class BarChineseLocalizer : BarLocalizer
    {

        /// <summary>
        /// Hands DevExpress a LocalizaitonManagerChinese as the toolbar customization control, in
        /// place of the one the base localizer would create.
        /// </summary>
        protected override DevExpress.XtraBars.Customization.CustomizationControl CreateCustomizationControl()
        {
            return new LocalizaitonManagerChinese();
        }

        public override string GetLocalizedString(DevExpress.XtraBars.Localization.BarString str)
        {
            switch (str)
            {
                case DevExpress.XtraBars.Localization.BarString.AddOrRemoveButtons: return "添加或删除按钮(&B)";
                case DevExpress.XtraBars.Localization.BarString.Customize: return "自定义(&C)...";
                case DevExpress.XtraBars.Localization.BarString.CustomizeDialogCaption: return "自定义";
                // {0} is a format placeholder from the base string, so the translated text must
                // keep it or the caller's formatting has no slot to fill.
                case DevExpress.XtraBars.Localization.BarString.ResetToolbarConfirmation: return "你确认想要重新设置\"{0}\"工具栏吗?";
                case DevExpress.XtraBars.Localization.BarString.ResetToolbarConfirmationCaption: return "重新设置";
                case DevExpress.XtraBars.Localization.BarString.ResetToolbarMenuItem: return "重新设置工具栏(&R)";
                // Nine captions are packed into one string and separated by '$'. When editing,
                // keep the count, the order, the separators and the '!' and (&X) markers intact,
                // since the string is consumed as a whole.
                case DevExpress.XtraBars.Localization.BarString.SubItemMenuCaptions: return "重新设置(&R)$删除(&D)$!命名(&N):$!默认样式(&U)$总是只用文字(&T)$在菜单中只用文字(&O)$图像与文本(&A)$!开始一组(&G)$显示(&S)";
                case DevExpress.XtraBars.Localization.BarString.SystemDefaultString: return "系统默认值";
                case DevExpress.XtraBars.Localization.BarString.UseDefault: return "无";
                case DevExpress.XtraBars.Localization.BarString.UseFade: return "淡出";
                case DevExpress.XtraBars.Localization.BarString.UseSlide: return "滑动";
                case DevExpress.XtraBars.Localization.BarString.UseUnfold: return "展开";
                case DevExpress.XtraBars.Localization.BarString.UseRandom: return "任意";
                case DevExpress.XtraBars.Localization.BarString.NewBarName: return "新建工具栏";
                case DevExpress.XtraBars.Localization.BarString.RenameBarMenuItem: return "重命名工具栏";
                case DevExpress.XtraBars.Localization.BarString.BarBaseName: return "新工具栏 ({0})";
                // Any key not listed above keeps whatever text the base localizer returns.
                default: return base.GetLocalizedString(str);
            }
        }
    }
}
