/*
 * Gives the app's screens one place to look up named colors, each built from a hex string by
 * Util.ColorFromHex. The class holds no state. Every property is expression-bodied, so each read
 * calls Util.ColorFromHex again on the same constant string and returns a new Color value rather
 * than a cached one. Properties are grouped by the screen element they style, and several groups
 * pair a plain name with a 2 variant.
 */
using Android.Graphics;

namespace DeliveryMobile
{
    /// <summary>
    /// Static, so there is nothing to construct: callers read AppColor members directly wherever a
    /// Color is needed. Editing a string here changes every place that reads that property, since
    /// nothing stores the result.
    /// </summary>
    public static class AppColor
    {
        /// <summary>
        /// Strings come in two lengths: six hex digits, as here, and eight digits, as in the tab
        /// bar group below. Both forms go through the same Util.ColorFromHex call, which decides
        /// how each length is read.
        /// </summary>
        public static Color IconBackground => Util.ColorFromHex("#ffffff");

        /// <summary>
        /// All three tab bar entries use eight digits. TabBarBG and TabBarItemSelect share their
        /// last six digits with DepartmentPanelBG and BasketPriceStroke respectively, but are
        /// separate constants.
        /// </summary>
        public static Color TabBarBG => Util.ColorFromHex("#00f5f5f6");
        public static Color TabBarItem => Util.ColorFromHex("#00000000");
        public static Color TabBarItemSelect => Util.ColorFromHex("#00f0c100");

        /// <summary>
        /// The start activity group gives the status bar and background one string and both text
        /// colors another, so each pair stays matched only if both lines are edited together.
        /// </summary>
        public static Color StartActivityStatusBarBG => Util.ColorFromHex("#000000");
        public static Color StartActivityBG => Util.ColorFromHex("#000000");
        public static Color StartActivityTextVersion => Util.ColorFromHex("#ffffff");
        public static Color StartActivityText => Util.ColorFromHex("#ffffff");

        /// <summary>
        /// StatusBarBG matches SearchBG and SearchBG2, while CaptionBG and CaptionBG2 share a
        /// different string. The 2 variants here and elsewhere are separate properties, so keeping
        /// a pair identical is up to whoever edits them.
        /// </summary>
        public static Color StatusBarBG => Util.ColorFromHex("#21262c");
        public static Color CaptionBG => Util.ColorFromHex("#10181f");
        public static Color CaptionBG2 => Util.ColorFromHex("#10181f");
        public static Color BackButtonSelect => Util.ColorFromHex("#303740");
        /// <summary>
        /// The back button pairs cross over: BackButtonSelect uses the six-digit string and its 2
        /// variant the eight-digit one ending in the same six digits, while the
        /// BackButtonRightSelect pair takes them in the opposite order.
        /// </summary>
        public static Color BackButtonSelect2 => Util.ColorFromHex("#50303740");
        public static Color BackButtonRightSelect => Util.ColorFromHex("#50303740");
        public static Color BackButtonRightSelect2 => Util.ColorFromHex("#303740");
        /// <summary>
        /// Both product back button entries end in eeeeee and differ only in their leading byte.
        /// </summary>
        public static Color BackButtonProductBG => Util.ColorFromHex("#c4eeeeee");
        public static Color BackButtonProductSelect => Util.ColorFromHex("#62eeeeee");
        public static Color CaptionText => Util.ColorFromHex("#ffffff");

        /// <summary>
        /// The BasketCountBG and BasketPriceBG pairs share the digits e33325, the price pair with a
        /// leading 00 byte. ModifierText uses the same six-digit string as the count pair.
        /// </summary>
        public static Color BasketCountBG => Util.ColorFromHex("#e33325");
        public static Color BasketCountBG2 => Util.ColorFromHex("#e33325");
        public static Color BasketCountText => Util.ColorFromHex("#ffffff");
        public static Color BasketPriceBG => Util.ColorFromHex("#00e33325");
        public static Color BasketPriceBG2 => Util.ColorFromHex("#00e33325");
        public static Color BasketPriceText => Util.ColorFromHex("#ffffff");
        public static Color BasketPriceStroke => Util.ColorFromHex("#f0c100");

        /// <summary>
        /// This string recurs in ActionIndicatorSelectBG, ActionIndicatorSelectBorder,
        /// ButtonListCellSelectStroke, ButtonSelectStroke and IsSelfServiceTag, each a separate
        /// read of its own constant.
        /// </summary>
        public static Color DepartmentTagBG => Util.ColorFromHex("#bc0000");
        public static Color DepartmentTagText => Util.ColorFromHex("#ffffff");

        public static Color DepartmentPanelBG => Util.ColorFromHex("#f5f5f6");
        public static Color DepartmentItemBG => Util.ColorFromHex("#ffffff");
        public static Color DepartmentItemText => Util.ColorFromHex("#000000");

        /// <summary>
        /// The list view background matches ActionViewBG. The bottom panel pair adds a leading byte
        /// e6 to those same six digits.
        /// </summary>
        public static Color ListViewBG => Util.ColorFromHex("#303740");
        public static Color ListViewBG2 => Util.ColorFromHex("#303740");
        public static Color ListViewBottomPanelBG => Util.ColorFromHex("#e6303740");
        public static Color ListViewBottomPanelBG2 => Util.ColorFromHex("#e6303740");
        public static Color ListViewBottomPanelText => Util.ColorFromHex("#00000000");
        public static Color ListItemBottomPanelBG => Util.ColorFromHex("#f0ffffff");
        public static Color ListItemBottomPanelBG2 => Util.ColorFromHex("#f0ffffff");

        public static Color ActionViewBG => Util.ColorFromHex("#303740");
        public static Color ActionCellBG => Util.ColorFromHex("#00ffffff");
        public static Color ActionNameText => Util.ColorFromHex("#ffffff");
        public static Color ActionIndicatorBG => Util.ColorFromHex("#ffffff");
        public static Color ActionIndicatorBorder => Util.ColorFromHex("#ffffff");
        public static Color ActionIndicatorSelectBG => Util.ColorFromHex("#bc0000");
        public static Color ActionIndicatorSelectBorder => Util.ColorFromHex("#bc0000");

        /// <summary>
        /// ListItemPhotoEmptyBG has the same string as ProductPhotoEmptyBG. ListItemBG, its 2
        /// variant, ListItemStroke and ListItemSeparatorBG all share another single string.
        /// </summary>
        public static Color ListItemCaptionText => Util.ColorFromHex("#ffffff");
        public static Color ListItemCaptionBG => Util.ColorFromHex("#80000000");
        public static Color ListItemGroupBG => Util.ColorFromHex("#253235");
        public static Color ListItemBG => Util.ColorFromHex("#ffffff");
        public static Color ListItemBG2 => Util.ColorFromHex("#ffffff");
        public static Color ListItemStroke => Util.ColorFromHex("#ffffff");
        public static Color ListItemSeparatorBG => Util.ColorFromHex("#ffffff");
        public static Color ListItemPhotoEmptyBG => Util.ColorFromHex("#fafafa");
        public static Color ProductCategoryText => Util.ColorFromHex("#ffffff");
        public static Color ProductCategoryBG => Util.ColorFromHex("#00000000");
        public static Color ProductText => Util.ColorFromHex("#2d2b2d");
        public static Color DescriptionText => Util.ColorFromHex("#000000");

        /// <summary>
        /// ButtonListCellBG, Price, ButtonBG, ButtonOnTitleBG, ButtonSwitcherSelectBG,
        /// ButtonSwitcherText, WarningText, Link and TerminalStatusNotAvailable all use e2231a, so
        /// a uniform change has to touch each of them.
        /// </summary>
        public static Color ButtonListCellBG => Util.ColorFromHex("#e2231a");
        public static Color ButtonListCellBG2 => Util.ColorFromHex("#e2231a");
        public static Color ButtonListCellText => Util.ColorFromHex("#ffffff");
        public static Color ButtonListCellStroke => Util.ColorFromHex("#fdcc05");
        public static Color Weight => Util.ColorFromHex("#909090");
        public static Color Price => Util.ColorFromHex("#e2231a");

        public static Color ListItemSelectBG => Util.ColorFromHex("#d8d8d8");
        public static Color ListItemSelectBG2 => Util.ColorFromHex("#d8d8d8");

        /// <summary>
        /// Selected button states share fc5b53 across the list cell, ordinary and title buttons,
        /// with bc0000 as the stroke wherever a selected stroke is given.
        /// </summary>
        public static Color ButtonListCellSelectBG => Util.ColorFromHex("#fc5b53");
        public static Color ButtonListCellSelectBG2 => Util.ColorFromHex("#fc5b53");
        public static Color ButtonListCellSelectText => Util.ColorFromHex("#ffffff");
        public static Color ButtonListCellSelectStroke => Util.ColorFromHex("#bc0000");

        /// <summary>
        /// The list cell disabled pair is plain six-digit. The ordinary ButtonDisableBG pair
        /// instead reuses the ButtonBG digits with an extra leading byte of 40.
        /// </summary>
        public static Color ButtonListCellDisableBG => Util.ColorFromHex("#dddddd");
        public static Color ButtonListCellDisableBG2 => Util.ColorFromHex("#dddddd");

        public static Color Count => Util.ColorFromHex("#000000");
        public static Color ModifierText => Util.ColorFromHex("#e33325");
        public static Color OrderExDescription => Util.ColorFromHex("#686868");
        public static Color ProductListFooterByCategoryFoodText => Util.ColorFromHex("#434343");

        /// <summary>
        /// The sliding menu mixes six- and eight-digit strings. SlidingMenuCaptionTextDesc ends in
        /// the same six digits as SlidingMenuCaptionText, with a different leading byte.
        /// </summary>
        public static Color SlidingMenuCationBG => Util.ColorFromHex("#cc000000");
        public static Color SlidingMenuCaptionText => Util.ColorFromHex("#ffffff");
        public static Color SlidingMenuCaptionTextDesc => Util.ColorFromHex("#99ffffff");
        public static Color SlidingMenuText => Util.ColorFromHex("#ffffff");
        public static Color SlidingMenuSelectBG => Util.ColorFromHex("#e62123");
        public static Color SlidingMenuSelectText => Util.ColorFromHex("#ffffff");
        public static Color SlidingMenuColumnBG => Util.ColorFromHex("#90000000");
        public static Color SlidingMenuBG => Util.ColorFromHex("#00000000");
        public static Color SlidingMenuDisabledText => Util.ColorFromHex("#6f6f6f");
        public static Color SlidingMenuCityDivider => Util.ColorFromHex("#ffffff");

        public static Color MenuWalletBG => Util.ColorFromHex("#00f9b314");
        public static Color MenuWalletText => Util.ColorFromHex("#00000000");

        public static Color FormText => Util.ColorFromHex("#000000");
        public static Color FormBG => Util.ColorFromHex("#ffffff");
        public static Color FormBG2 => Util.ColorFromHex("#ffffff");

        public static Color FormTextListView => Util.ColorFromHex("#ffffff");
        public static Color FormGrayListView => Util.ColorFromHex("#909090");

        public static Color ButtonBG => Util.ColorFromHex("#e2231a");
        public static Color ButtonBG2 => Util.ColorFromHex("#e2231a");
        public static Color ButtonStroke => Util.ColorFromHex("#fdcc05");
        public static Color ButtonText => Util.ColorFromHex("#ffffff");

        public static Color ButtonSelectBG => Util.ColorFromHex("#fc5b53");
        public static Color ButtonSelectBG2 => Util.ColorFromHex("#fc5b53");
        public static Color ButtonSelectText => Util.ColorFromHex("#ffffff");
        public static Color ButtonSelectStroke => Util.ColorFromHex("#bc0000");

        public static Color ButtonDisableBG => Util.ColorFromHex("#40e2231a");
        public static Color ButtonDisableBG2 => Util.ColorFromHex("#40e2231a");
        public static Color ButtonDisableText => Util.ColorFromHex("#000000");

        public static Color ButtonOnTitleBG => Util.ColorFromHex("#e2231a");
        public static Color ButtonOnTitleBG2 => Util.ColorFromHex("#e2231a");
        public static Color ButtonOnTitleText => Util.ColorFromHex("#ffffff");
        public static Color ButtonOnTitleSelectBG => Util.ColorFromHex("#fc5b53");
        public static Color ButtonOnTitleSelectBG2 => Util.ColorFromHex("#fc5b53");
        public static Color ButtonOnTitleSelectText => Util.ColorFromHex("#ffffff");

        public static Color ButtonSwitcherSelectBG => Util.ColorFromHex("#e2231a");
        public static Color ButtonSwitcherSelectText => Util.ColorFromHex("#ffffff");
        public static Color ButtonSwitcherBG => Util.ColorFromHex("#ffffff");
        public static Color ButtonSwitcherText => Util.ColorFromHex("#e2231a");

        /// <summary>
        /// Several eight-digit entries, here and in the wallet, bonus, discount and order type form
        /// groups, begin with 00. How that leading byte is read depends on Util.ColorFromHex.
        /// </summary>
        public static Color FloatingButtonBG => Util.ColorFromHex("#00bc0000");
        public static Color FloatingButtonText => Util.ColorFromHex("#00ffffff");

        public static Color WarningText => Util.ColorFromHex("#e2231a");

        public static Color Bonus => Util.ColorFromHex("#289448");
        public static Color BonusListView => Util.ColorFromHex("#00ffffff");

        public static Color Discount => Util.ColorFromHex("#e16464");
        public static Color DiscountListView => Util.ColorFromHex("#00bc0000");

        public static Color DiscountByPromocode => Util.ColorFromHex("#00bc0000");
        public static Color DiscountByPromocodeListView => Util.ColorFromHex("#00bc0000");

        /// <summary>
        /// Card and OrderStatusCooked use the same digits in different letter case, 2196F3 and
        /// 2196f3. Whether they come out equal depends on how Util.ColorFromHex treats case.
        /// </summary>
        public static Color Card => Util.ColorFromHex("#2196F3");

        public static Color Link => Util.ColorFromHex("#e2231a");
        /// <summary>
        /// LinkSelect and LinkSelectBG share the digits 0277bd and differ only in the leading byte.
        /// </summary>
        public static Color LinkSelect => Util.ColorFromHex("#800277bd");
        public static Color LinkSelectBG => Util.ColorFromHex("#000277bd");
        public static Color LinkDisableText => Util.ColorFromHex("#808080");

        public static Color PopupBG => Util.ColorFromHex("#ffffff");
        public static Color PopupBG2 => Util.ColorFromHex("#ffffff");

        public static Color ProductPhotoEmptyBG => Util.ColorFromHex("#fafafa");

        public static Color DescriptionOnCardText => Util.ColorFromHex("#000000");

        public static Color PhotoFullscreenBG => Util.ColorFromHex("#000000");

        /// <summary>
        /// EditBG and EditStroke share one string, so the stroke matches the fill.
        /// </summary>
        public static Color EditBG => Util.ColorFromHex("#f7f7f7");
        public static Color EditHint => Util.ColorFromHex("#cccccc");
        public static Color EditStroke => Util.ColorFromHex("#f7f7f7");

        public static Color SearchBG => Util.ColorFromHex("#21262c");
        public static Color SearchBG2 => Util.ColorFromHex("#21262c");
        public static Color SearchText => Util.ColorFromHex("#ffffff");
        public static Color SearchHint => Util.ColorFromHex("#aaaaaa");
        public static Color SearchStroke => Util.ColorFromHex("#f0c100");

        public static Color FieldCaptionBG => Util.ColorFromHex("#00f5f5f6");
        public static Color FieldCaptionText => Util.ColorFromHex("#a1a1a1");

        /// <summary>
        /// Each order status and terminal status has its own entry, so a new status needs its own
        /// property here.
        /// </summary>
        public static Color OrderStatusNotSent => Util.ColorFromHex("#f44336");
        public static Color OrderStatusNew => Util.ColorFromHex("#4caf50");
        public static Color OrderStatusCook => Util.ColorFromHex("#fb8c00");
        public static Color OrderStatusCooked => Util.ColorFromHex("#2196f3");
        public static Color OrderStatusTransfered => Util.ColorFromHex("#673ab7");
        public static Color OrderStatusClosed => Util.ColorFromHex("#9e9e9e");

        public static Color TerminalStatusAvailable => Util.ColorFromHex("#8BC34A");
        public static Color TerminalStatusNotAvailable => Util.ColorFromHex("#e2231a");
        public static Color TerminalStatusUndefined => Util.ColorFromHex("#909090");

        public static Color IsSelfServiceTag => Util.ColorFromHex("#bc0000");
        public static Color IsSelfServiceTagText => Util.ColorFromHex("#ffffff");

        public static Color OrderTypeFormBG => Util.ColorFromHex("#00fdcc05");
        public static Color OrderTypeFormText => Util.ColorFromHex("#00000000");
        public static Color OrderTypeFormItemBG => Util.ColorFromHex("#00fdcc05");
        public static Color OrderTypeFormItemText => Util.ColorFromHex("#00000000");
        public static Color OrderTypeFormItemSelectBG => Util.ColorFromHex("#00bc0000");
        public static Color OrderTypeFormItemSelectText => Util.ColorFromHex("#00ffffff");
        public static Color OrderTypeFormItemSelectDescription => Util.ColorFromHex("#00ffffff");

        public static Color ToastBG => Util.ColorFromHex("#282c32");
        public static Color ToastText => Util.ColorFromHex("#ffffff");

        public static Color Gray => Util.ColorFromHex("#909090");
        public static Color Black => Util.ColorFromHex("#000000");

        public static Color ButtonModifierBG => Util.ColorFromHex("#828282");
        public static Color ButtonModifierBG2 => Util.ColorFromHex("#828282");

        /// <summary>
        /// ToastButtonPressedText is ToastButtonText's digits with a leading byte of 80. LinkSelect
        /// follows the same pattern over its own digits.
        /// </summary>
        public static Color ToastButtonText => Util.ColorFromHex("#3adaff");
        public static Color ToastButtonPressedText => Util.ColorFromHex("#803adaff");
    }
}
