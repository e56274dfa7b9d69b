using Android.Graphics;
using System;
using Square.Picasso;
using Android.App;
using Android.Content;
using RestSharp;
using Newtonsoft.Json;
using System.Net.Http;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Runtime;

namespace DeliveryMobile
{
	/// <summary>
	/// Every setting is a static getter or a const over a fixed literal, so each one is set at
	/// build time and shared by the whole app. Only External reads and writes stored data.
	/// </summary>
	public static class AppConfig
	{
		//-----------GENERAL SETTINGS-----------

		public const string ApplicationName = "BISTRO"; //Show in Email
		/// <summary>
		/// ApplicationName and PackageName are const, so their values are copied into every
		/// assembly that uses them at compile time. Changing one means rebuilding everything that
		/// reads it, and the package must still match the manifest.
		/// </summary>
		public const string PackageName = "com.melvanor.dm.ixtatro"; //Package for Application in Manifest
		/// <summary>
		/// An empty Facebook app id is returned as it is. Whether Facebook login stays off in that
		/// case is up to the code that reads it.
		/// </summary>
		public static string FacebookAppId { get { return ""; } } //Facebook Login support
		public static string GoogleMapsApiKey { get { return "YOUR_GOOGLE_MAPS_API_KEY"; } } //Google maps Android SDK and IOS SDK

		/// <summary>
		/// The furthest ahead a preorder can be placed, in days. With 7, the choice covers at most
		/// seven days.
		/// </summary>
		public static Int32 PreorderDeliveryMaxDay { get { return 7; } } //Question Count of preorder Day 

		public static bool ProductFormCloseAfterToBasket { get { return true; } }
		public static bool OrderSendFormShowCreateDate { get { return true; } }
		/// <summary>
		/// When true, the delivery time is shown as approximate, meaning the order may arrive a
		/// little earlier than the time chosen.
		/// </summary>
		public static bool OrderSendFormDeliveryTimeApproximately { get { return false; } } //означает, что доставку приносят чуть раньше, чем указали.
		public static bool BasketCountByProduct { get { return false; } }
		public static bool BasketModifierGroupNameVisible { get { return false; } }
		public static bool ModifierSumVisible { get { return true; } }

		public static bool OrderSendBonusZeroHidden { get { return false; } }
		/// <summary>
		/// When true, the kopeck part is shown even when it is zero.
		/// </summary>
		public static bool DecimalPlacesZeroVisible { get { return true; } } //Показывать копейки если они равны нулю
		/// <summary>
		/// When true, the "from" prefix is not shown before the price.
		/// </summary>
		public static bool ProductPricePrefixHidden { get { return true; } } //Скрываем повысил цену "цена `от xx"

		public static bool AddressCommentHidden { get { return false; } }

		public static bool ButtonFullWidth { get { return false; } }

		public static bool ProductModifierGroupHidden { get { return false; } }
		public static bool AddressFormPageNewDefault { get { return true; } }
		/// <summary>
		/// Turns the licence agreement pages on or off.
		/// </summary>
		public static bool License { get { return true; } } //страницы лицензионного соглашения
		public static bool IsBankReviewBuild { get { return false; }  }

		/// <summary>
		/// An empty language code is returned as it is. Whatever reads it decides what an empty
		/// value means.
		/// </summary>
		public static String LanguageCode { get { return ""; } }
		/// <summary>
		/// Country code for the phone and locale rules. It must match the country code set in the
		/// office settings, and the comment lists RU, KZ and BY as the values to use.
		/// </summary>
		public static String LocaleCode { get { return "BY"; } } //check in Office => Settings => General => COUNTRY CODE Возможны варианты: RU / KZ / BY

		/// <summary>
		/// Length of the phone number the app expects. It must agree with the phoneLength setting
		/// of the office app, or numbers entered here will not match the ones there.
		/// </summary>
		public static Int32 PhoneLength { get { return 9; } } //switched Office Android App (Settings -> phoneLength)


		//-----------BUILD SETTINGS-----------

        public static String NsLocationWhenInUseUsageDescription { get { return "Мы используем ваше местоположение, чтобы найти точку поблизости"; } }
		public static String NsCameraUsageDescription { get { return "Для сканирования QR-кодов, необходимо предоставить доступ к камере"; } }
		/// <summary>
		/// An empty subscribe topic is returned as it is. Callers decide what an empty topic means
		/// for notifications.
		/// </summary>
		public static string NotificationSubscribeTopic { get { return ""; } }//Key for Firebase or other Notification Service
																							   //-----------ANALYTICS SETTINGS-----------
		public static String AppType { get { return "default"; } }
		/// <summary>
		/// An empty metrica key is returned as it is. Callers decide whether analytics start
		/// without one.
		/// </summary>
		public static String YandexAppMetricaApiKey { get { return ""; } }
		//-----------MENU AND STYLE SETTINGS-----------
		//Настройки истории заказов

		public static float FontSizeHistoryOrderNumber { get { return 24f; } } //Первой строки в истории заказов (Номер закза)
		public static float FontSizeHistoryOrderDate { get { return 12f; } } //Второй строки в истории заказов (Дата закза)
		//Under Menu
		public static bool TerminalListByAboutHidden { get { return false; } } //Скрыать список терминалов с страницы О заведении (По умолчанию нет)
		public static bool AboutLogoHidden { get { return false; } } //Скрыать логотип с страницы О заведении (По умолчанию нет)

		/// <summary>
		/// The light theme also changes the colour of the selected city.
		/// </summary>
		public static bool AppThemeLight { get { return true; } } //В приложении используется светлый функционал. Так же влияет на цвет выбранного города


		public static bool FontSystem { get { return false; } }
		public static string FontNameIos { get { return "Geometria-Light"; } }//Шрифт для OrderListCell и в некоторых других местах
		public static string FontNameBoldIos { get { return "Geometria-Medium"; } }//Шрифт для Жирного шрифта
		public static string FontName2Ios { get { return "DINPro-Bold"; } }//Шрифт для второго
		public static string FontNameBold2Ios { get { return "DINPro-Bold"; } }//Шрифт для жирного

		public static float FontSizeLarge { get { return 16f; } }
		public static float FontSizeMedium { get { return 14f; } }
		public static float FontSizeSmall { get { return 12.2f; } }

		//Start

		public static String StartActivityImageAspect { get { return "centerCrop"; } } //Показывать картинку по расширению диаметру
		public static bool CaptionImageBG { get { return false; } } //Показывать картинку для SystemBar вверху
		/// <summary>
		/// Gradient angles are in degrees. 0, 180 and 270 are the values used across these
		/// settings.
		/// </summary>
		public static int CaptionBGAngle { get { return 270; } } //Градиент 
		public static bool LogoVisible { get { return true; } } //Показывать картинку для Лого в SystemBar вверху
		public static bool SearchVisible { get { return true; } } //Показывать поиск в ActionBar

		/// <summary>
		/// A back button angle of 0 leaves the arrow unrotated. Other values turn the button by
		/// that many degrees.
		/// </summary>
		public static int BackButtonSelectAngle { get { return 0; } } //крутим кнопку назад
		public static int BackButtonRightSelectAngle { get { return 0; } } //крутим кнопку назад
        

        /// <summary>
        /// Font keys such as "font1" and "font2" are names resolved elsewhere, not file names.
        /// FontNameIos and the related names below it only apply where the iOS build reads them.
        /// </summary>
        public static string CaptionTextFont { get { return "font2"; } } //Caption (Название) Шрифт
		public static bool CaptionTextBold { get { return false; } } //Caption (Название) Жирный
		public static float FontSizeFormTitle { get { return 16f; } } //Установить размер шрифта для всех наименований окно в перспетиве
		/// <summary>
		/// Upper-case on captions is a general switch. The comment points to TitleTransform as the
		/// place where it is applied.
		/// </summary>
		public static bool CaptionTextUpper { get { return true; } }//Капсом или нет. Общая настройка для всех указывается в TitleTransform

		//Под нижней строкой панели to Basket в Корзине ... Края
		public static string BasketCountAlign { get { return "right"; } } //Позиция слева или права
		public static string BasketCountAlignVertical { get { return "top"; } } //Позиция вверху или внизу
		/// <summary>
		/// Distance of the basket count badge from the edge. Per the comment it only takes effect
		/// on one side, the one chosen by the align settings above.
		/// </summary>
		public static float BasketCountMargin { get { return 7.0f; } } //Сила отскока от края (Работает только с одной side)

		//Внизу в Корзине (Линия с To Basket)
		public static int BasketPriceBGAngle { get { return 270; } } //Градиент 
		/// <summary>
		/// Per the comment, the bold font "font1" is used here because the price text is wide.
		/// </summary>
		public static string BasketPriceTextFont { get { return "font1"; } } //По Жирному шрифту из-за ширина цены!
		public static bool BasketPriceTextBold { get { return true; } } //Жирный
		public static float FontSizeBasketSum { get { return 14f; } }
		public static float BasketPriceRound { get { return 0; } } //Закругление
		public static float BasketPriceVerticalPadding { get { return 5f; } } // Отступы сверху и снизу
		public static float BasketPriceHorizontalPadding { get { return 0f; } } // Отступы слева и справа
		public static float BasketPriceStrokeWidth { get { return 0f; } } // Рамка вокруг
	

       

		//------------------x2----------------------
		public static string DepartmentTagTextFont { get { return "font1"; } } // Шрифт в Списке отделов
		public static float DepartmentTagRound { get { return 10f; } } // Радиус у Спискаа отделов
		public static float DepartmentPanelRound { get { return 5f; } } // Радиус у Спискаа отделов
		public static float DepartmentItemRound { get { return 0f; } } // Радиус у Спискаа отделов
		public static float DepartmentItemMargin { get { return 14f; } } // Отступ у Отделов
		/// <summary>
		/// When true, departments are shown through the sliding menu instead of the department
		/// list.
		/// </summary>
		public static bool ShowDepartmentIsFromSlidingMenu { get { return false; } } //Показывать отделы используя SlidingMenu

		//Список категорий
		public static int ListViewBGAngle { get { return 0; } }

		public static float ActionMarginRight { get { return 0f; } } //Прижимать к краю
		public static float ActionCellMarginTop { get { return 8f; } } //Карусель
		public static float ActionCellMarginBottom { get { return 0f; } } //Карусель
		public static float ActionCellMarginLeft { get { return 8f; } } //Карусель
		public static float ActionCellMarginRight { get { return 8f; } } //Карусель
		public static float ActionCellRound { get { return 8f; } } //Карусель
		public static float ActionPhotoRound { get { return 8f; } } //Карусель
		public static string ActionPhotoRoundType { get { return "all"; } } //Карусель
		/// <summary>
		/// The carousel photo's height is tied to its width through this aspect. For example, a
		/// 270-wide photo at 2.7 gives a height of 100.
		/// </summary>
		public static float ActionPhotoHeightAspect { get { return 2.7f; } } //Карусель
		public static bool ActionPhotoCenterCrop { get { return true; } } //Карусель
		public static float ActionNameHeight { get { return 0f; } } //Карусель
		public static float ActionNameTextFontSize { get { return 12f; } } //Карусель
		public static bool ActionNameTextFontBold { get { return false; } } //Жирный или нет
		public static bool ActionNameTextUpper { get { return false; } } //Капсом

		public static float ActionIndicatorViewHeight { get { return 25; } }
		public static float ActionIndicatorSize { get { return 8f; } }

       //ListItem Caption
		public static string ListItemCaptionTextFont { get { return "font2"; } }//Шрифт
		public static float FontSizeListItemCaptionText { get { return 12f; } }
		public static bool ListItemCaptionTextBold { get { return false; } } //Жирный шрифт
		public static string ListItemCaptionTextAlign { get { return "center"; } } //выравнивание
		public static float ListItemCaptionHorizontalPadding { get { return 6f; } }
		public static float ListItemCaptionVerticalPadding { get { return 6f; } }
		public static string ListItemCaptionHorizontalAlign { get { return "left"; } }
		public static string ListItemCaptionVerticalAlign { get { return "bottom"; } }

		public static float ListItemCaptionMarginTop { get { return 0.0f; } }
		public static float ListItemCaptionMarginBottom { get { return 0.0f; } }
		public static float ListItemCaptionMarginLeft { get { return 0.0f; } }
		public static float ListItemCaptionMarginRight { get { return 0.0f; } }
		/// <summary>
		/// A width of -1 means the caption fills its parent ("fill_parent") rather than having a
		/// fixed size, so any positive value turns it into a fixed width.
		/// </summary>
		public static float ListItemCaptionWidth { get { return -1.0f; } } //-1 full = "fill_parent"
		public static float ListItemCaptionRound { get { return 8f; } }
		/// <summary>
		/// The round type picks which corners ListItemCaptionRound applies to. Here it is "bottom",
		/// so only the lower corners of the price badge are rounded by 8.
		/// </summary>
		public static string ListItemCaptionRoundType { get { return "bottom"; } }//Закругление или у верху или внизу бейджа с ценой
		public static bool CategoryTextUpper { get { return true; } } //Капсом название категорий в списке "Рекомендуем", "Для коктейлей" и


		//------------------------Список карточек-----------------------------
		//Справочник

		public static float ListItemGroupMarginLeft { get { return 8f; } } //По боковм найти выбор от 0 дo 30
		public static float ListItemGroupMarginRight { get { return 8f; } } //По боковм
		public static float ListItemGroupMarginTop { get { return 8f; } }
		public static float ListItemGroupMarginBottom { get { return 8f; } }

		public static String ListItemGroupPhotoRoundType { get { return "all"; } }
		public static float ListItemGroupPhotoRound { get { return 8f; } }
		public static bool ListItemGroupPhotoCenterCrop { get { return true; } }

		//СПИСОК СТРОЧЕК В САМОМ СПИСКЕ
		public static float ListItemMarginLeft { get { return 8f; } } //По боковм найти выбор от 0 дo 30
		public static float ListItemMarginRight { get { return 8f; } } //По боковм
		public static float ListItemMarginTop { get { return 8f; } }
		public static float ListItemMarginBottom { get { return 8f; } }

		//Список позиций Внутренний
		public static float ListItemPaddingTop { get { return 6.0f; } }
		public static float ListItemPaddingLeft { get { return 6.0f; } }
		public static float ListItemPaddingRight { get { return 6.0f; } }
		public static float ListItemPaddingBottom { get { return 6.0f; } }
		//Список позиция
		public static int ListItemBGAngle { get { return 0; } } //Градиент 
		public static float ListItemStrokeWidth { get { return 0.0f; } } //Рамка (В этом проекте нулевая)
		/// <summary>
		/// Height of the whole list row. The 108 photo height is greater than this 96, so how the
		/// photo fits depends on the layout code that reads both values.
		/// </summary>
		public static float ListItemHeight { get { return 96.0f; } } //Вся строка списка
		public static float ListItemRound { get { return 4.5f; } } //Вся строка списка (Скругление)
		public static bool ListItemSeparatorShow { get { return false; } } //Разделитель показодить или нет

		//Картинка в списке позиций
		public static bool ListItemPhotoWidthFullScreen { get { return false; } } //По ширине всего экрана или нет
		public static float ListItemPhotoWidth { get { return 108.0f; } }
		public static float ListItemPhotoHeight { get { return 108.0f; } } //Карусель картинка в списке
		//Совместно с картинкой в списке
		public static float ListItemPhotoAspect { get { return 1.0f; } }
		public static float ListItemPhotoMarginTop { get { return 0.0f; } } //Упираем блок с картинкой сверху
		public static float ListItemPhotoMarginLeft { get { return 0.0f; } } //Упираем блок с картинкой слева
		public static float ListItemPhotoMarginRight { get { return 6.0f; } } //Упираем блок с картинкой справа
		public static float ListItemPhotoMarginBottom { get { return 0.0f; } } //Упираем блок с картинкой снизу

		//Фигура по углам картинки (в списке позиций)
		public static float ListItemPhotoRound { get { return 4.0f; } }
		/// <summary>
		/// Only the left corners of the list photo are rounded by ListItemPhotoRound. That matches
		/// a photo set against the left edge, with ListItemPhotoMarginLeft at 0 and a 6 gap on the
		/// right.
		/// </summary>
		public static string ListItemPhotoRoundType { get { return "left"; } } //Иными словами Form
		public static bool ListItemPhotoCenterCrop { get { return true; } }

		//Иконка ПОЗИЦИИ
		public static float ListItemStickerSize { get { return 20.0f; } }
		public static string ListItemStickerHorizontalAlign { get { return "right"; } }
		public static string ListItemStickerVerticalAlign { get { return "top"; } }
		public static float ListItemStickerMarginTop { get { return 8f; } }
		public static float ListItemStickerMarginLeft { get { return 8f; } }
		public static float ListItemStickerMarginRight { get { return 8f; } }
		public static float ListItemStickerMarginBottom { get { return 8f; } }

        //Запись для ListItemHotel
        public static float ProductCategoryTextSize { get { return 10; } }
		public static string ProductCategoryTextFont { get { return "font1"; } }
		public static bool ProductCategoryTextBold { get { return true; } }
		public static bool ProductCategoryTextUpper { get { return true; } }

		public static float ProductCategoryRound { get { return 10f; } } //Закругление
		public static string ProductCategoryAlignHorizontal { get { return "left"; } } //Выравнание ListCategory (4)

		public static string ProductTextFont { get { return "font2"; } }//Шрифт (список товаров)
		public static bool ProductTextBold { get { return false; } } //Жирный шрифт
		public static float FontSizeListItemName { get { return 15f; } } //Размер шрифта (список товаров) Название
		public static bool ProductTextUpper { get { return true; } } //Следить, иногда SHOT капсом

		public static float FontSizeListItemDesc { get { return 13f; } } //Размер шрифта (список товаров) (Описание)

        //Товар в корзине, Модификаторы в товестве кнопок в Корзине
        public static int ButtonListCellBGAngle { get { return 180; } } //Градиент внутри
        public static bool ButtonListCellTextBold { get { return false; } }
        public static float ButtonListCellStrokeWidth { get { return 0.0f; } } //Рамка внутри

		//Под списком товаров
		public static bool WeightVisible { get { return true; } } //Ниже строки шрифта справочника (В общем))
		public static bool WeightTextBold { get { return false; } } //жирный или нет Ниже строки шрифта справочника (В общем))

		public static string PriceTextFont { get { return "font1"; } } //По Жирному шрифту из-за ширина цены!
		public static bool PriceTextBold { get { return true; } }//Жирный шрифт
		public static float FontSizeListItemPrice { get { return 14f; } } //Размер шрифта (список товаров) Цена (теперь Цена размера)

		public static float FontSizeButtonListCell { get { return 10f; } } //Кнопка справа под Бейджем Модификатора
		/// <summary>
		/// Price button font size. It changes the button width and the padding above and below the
		/// text, along with ButtonListCellVerticalPadding and ButtonListCellHorizontalPadding.
		/// </summary>
		public static float FontSizeButtonPriceListCell { get { return 13f; } } //Кнопка справа РАЗМЕР ЦЕНЫ - ВЛИЯЕТ НА ШИРИНУ + ПАДДИНГ ТЕКСТЕ СВЕРХУ И СНИЗУ


		public static float ButtonListCellSelectStrokeWidth { get { return 0.0f; } } //Кнопка справа Активный элемент в группе (Размер границы) 
		public static float ButtonListCellVerticalPadding { get { return 5f; } } //Кнопка справа цены
		public static float ButtonListCellHorizontalPadding { get { return 7f; } } //Кнопка справа цены

		public static float FontSizeListItemMod { get { return 9f; } } //Размер шрифта (список товаров) Название в кружочке


		//Под списком
		public static bool ProductListFooterByCategoryFoodVisible { get { return false; } } //Печатать ли на странице списка товаров в категории (#если это заказ#еды)



		//-----------------SLIDING MENU------------------------

		public static float SlidingMenuCaptionTextNameSize { get { return 15f; } }
		public static float SlidingMenuCaptionTextBonusSize { get { return 12f; } }
		public static float SlidingMenuCaptionTextDescSize { get { return 11f; } }
		public static bool SlidingMenuTextBold { get { return true; } }
		public static bool SlidingMenuSelectTextBold { get { return true; } }
		/// <summary>
		/// Valid values, per the comment, are image, gradient and white. Other strings are not
		/// listed.
		/// </summary>
		public static string SlidingMenuBG { get { return "image"; } } //image, gradient, white
		/// <summary>
		/// The sliding menu width has to hold the column and the logo. The column is 16 + 182 =
		/// 198, and the logo is 46 + 122 = 168, both inside 230.
		/// </summary>
		public static float SlidingMenuWidth { get { return 230.0f; } }
		public static float SlidingMenuColumnWidth { get { return 182f; } }
		public static float SlidingMenuColumnLeftMargin { get { return 16f; } }
		public static float SlidingMenuLogoWidth { get { return 122f; } }
		public static float SlidingMenuLogoLeftMargin { get { return 46f; } }
        public static float SlidingMenuLogoBottomMargin { get { return 10; } } //Логотип и шрифт доставка 
		public static float SlidingMenuShadowWidth { get { return 15f; } }
		public static float SlidingMenuFirstItemTopMargin { get { return 6f; } }
		public static float SlidingMenuItemHeight { get { return 42f; } }
		public static float FontSizeSlidingMenuItem { get { return 15f; } }
        public static string SlidingMenuTextFont { get { return "font1"; } }

        //Фон формы во всех местах
        public static int FormBGAngle { get { return 0; } } //Градиент

		//Кнопки
		public static int ButtonBGAngle { get { return 180; } } //Градиент КНОПОКККК
		public static float ButtonRound { get { return 15f; } }  //Закругление КНОПОКККК
		public static float ButtonStrokeWidth { get { return 0.0f; } } //Рамка КНОПОКККК
		public static float ButtonSelectStrokeWidth { get { return 0.0f; } } //Рамка КНОПОКККК Задействован ButtonSwitcher как бы


		//Кнопка в Тактильном ActionBar (Ставим 180 всегда)
		public static int ButtonOnTitleBGAngle { get { return 180; } } //Градиент КНОПОКККК

		public static float ButtonSwitcherRound { get { return 7f; } } //Закругление КНОПОКККК (Оформление заказа)
		public static float ButtonSwitcherHeight { get { return 26f; } } //Высота КНОПОКККК (Оформление заказа)

		//ProductFullImageActivity (Галерея)
		public static float ProductFullImageMaxHeightAspect { get { return 1.5f; } }


		//ListItemHotel
		public static bool ProductPhotoCenterCrop { get { return true; } }
		public static float ProductOnCardTextSize { get { return 16f; } } //Стала как в меню 
		public static bool ProductOnCardTextBold { get { return false; } } //Не жирный шрифт для названия
		public static bool WeightOnCardTextBold { get { return false; } } //Не жирный шрифт для описания
		/// <summary>
		/// Shows proteins, fats and carbohydrates only when a product has them, unless this flag
		/// hides them.
		/// </summary>
		public static bool ViewFoodIsHidden { get { return false; } } //Показывать белочка, жиры и углеводы если есть таковые



		public static float EditRound { get { return 8f; } }  //Закругление EDit
		public static float EditStrokeWidth { get { return 0.0f; } } //Рамка EDit
		public static int SearchBGAngle { get { return 270; } }
		public static float SearchRound { get { return 15f; } }  //Закругление EDit
		public static float SearchStrokeWidth { get { return 0.0f; } } //Рамка EDit

		//Заказ
		public static bool FieldCaptionTextBold { get { return true; } }
		public static float FieldCaptionTextFontSize { get { return 13f; } }
		public static float FieldCaptionRound { get { return 10f; } }
		public static float FieldCaptionPaddingHorizontal { get { return 5f; } }
		public static float FieldCaptionPaddingVertical { get { return 5f; } }

		//---------------MENU ACTIVITY--------------

        public static bool BasketCountFooterVisible { get { return true; } }


        //-------STATUS BAR-----
        public static bool StartActivityStatusBarTextLight { get { return true; } }
		public static bool StatusBarTextLight { get { return true; } }//Профиль, Город, Ближайший ресторан LabelForm, Корзины, Оформление и комментарии
														   
   //-------FORM SETTING (PROFILE, FEEDBACK, BASKET, CITES, ORDER, ABOUT)------
  
        public static ConfigExternal External
        {
            // External is read fresh from AppSettings on every access, not cached here. So a
            // caller that changes a field on the returned object must assign it back to External
            // to persist it.
            get { return AppSettings.GetConfigExternal(); }
            // Assigning External hands the whole object to AppSettings.UpdateConfigExternal. This
            // setter does not check for null or merge partial values.
            set { AppSettings.UpdateConfigExternal(value); }
        }
    }
}
