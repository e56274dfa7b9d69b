// Written by hand in the form Xamarin.Android generates it from the resources beside it.
namespace DeliveryMobile
{
	public partial class Resource
	{
		public partial class Animation
		{
			public const int no_move = 0x7f010000;
			public const int slide_in_bottom = 0x7f010001;
		}

		public partial class Id
		{
			public const int btn_add_promo_code = 0x7f080000;
			public const int btn_order = 0x7f080001;
			public const int btnAdd = 0x7f080002;
			public const int btnDate = 0x7f080003;
			public const int btnLogin = 0x7f080004;
			public const int btnMinus = 0x7f080005;
			public const int btnPlus = 0x7f080006;
			public const int btnTime = 0x7f080007;
			public const int ButtonCancel = 0x7f080008;
			public const int ButtonClear = 0x7f080009;
			public const int ButtonOk = 0x7f08000a;
			public const int ButtonRemove = 0x7f08000b;
			public const int captionTextView = 0x7f08000c;
			public const int DatePicker = 0x7f08000d;
			public const int etPhone = 0x7f08000e;
			public const int etPromoCode = 0x7f08000f;
			public const int ivCaption = 0x7f080010;
			public const int ivProduct = 0x7f080011;
			public const int ivSticker = 0x7f080012;
			public const int lblBonus = 0x7f080013;
			public const int lblCheckinProblem = 0x7f080014;
			public const int lblCount = 0x7f080015;
			public const int lblDelivery = 0x7f080016;
			public const int lblDeliveryProblem = 0x7f080017;
			public const int lblDiscount = 0x7f080018;
			public const int lblEmptyList = 0x7f080019;
			public const int lblModifiers = 0x7f08001a;
			public const int lblName = 0x7f08001b;
			public const int lblOffer = 0x7f08001c;
			public const int lblPrice = 0x7f08001d;
			public const int lblPromoDiscount = 0x7f08001e;
			public const int lblSelfService = 0x7f08001f;
			public const int lblSum = 0x7f080020;
			public const int lblTitle = 0x7f080021;
			public const int lblTotal = 0x7f080022;
			public const int ll_bottom = 0x7f080023;
			public const int llBottomBG = 0x7f080024;
			public const int lv_basket = 0x7f080025;
			public const int pb_refresh = 0x7f080026;
			public const int TimePicker = 0x7f080027;
		}

		public partial class Layout
		{
			public const int basket = 0x7f0b0000;
			public const int basket_footer = 0x7f0b0001;
			public const int basket_item = 0x7f0b0002;
			public const int basket_offer = 0x7f0b0003;
			public const int order_checkout = 0x7f0b0004;
			public const int OrderDatePopup = 0x7f0b0005;
			public const int OrderTimePopup = 0x7f0b0006;
			public const int popup_menu = 0x7f0b0007;
			public const int popup_promo_code = 0x7f0b0008;
			public const int product_page = 0x7f0b0009;
			public const int profile_login = 0x7f0b000a;
		}

		public partial class Style
		{
			public const int PopupTheme = 0x7f0f0000;
			public const int PopupThemeLight = 0x7f0f0001;
		}
	}
}
