#pragma warning disable 1591

namespace FunWithChatGpt {
	
	
	public partial class Resource
	{
		
		public partial class Attribute
		{
			
			static Attribute ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute ()
			{
			}
		}
		

		public class Boolean
		{
			
			// aapt resource value: 0x7f040000
			public const int abc_action_bar_embed_tabs = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_config_actionMenuItemAllCaps = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int mtrl_btn_textappearance_all_caps = 2130968578;
			
			static Boolean ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean ()
			{
			}
		}
		
		public partial class Animation
		{
			
			// aapt resource value: 0x7f010000
			public const int fade_in_slide_in_up = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int slide_from_bottom_to_top = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int slide_in_bottom = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int stay = 2130771971;
			
			static Animation ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation ()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f080000
			public const int btnCopyToClipboard = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int btnEndDate = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int btnExplain = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int btnExplainer = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int btnLetterWriter = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int btnPlanMyTrip = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int btnSongWriter = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int btnStartDate = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int btnTripPlanner = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int btnWriteLetter = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int btnWriteSong = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int editArtist = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int editDestinations = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int editSummary = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int editTheme = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int editTopic = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int layoutMain = 2131230736;
			
			// aapt resource value: 0x7f080011
			public const int layoutSplash = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int lblCopyright = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int lblNumberOfAdults = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int lblNumberOfChildren = 2131230740;
			
			// aapt resource value: 0x7f080015
			public const int lblNumberOfVerses = 2131230741;
			
			// aapt resource value: 0x7f080016
			public const int lblText = 2131230742;
			
			// aapt resource value: 0x7f080017
			public const int radioAudienceAdult = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int radioAudienceHighSchoolGraduate = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int radioAudienceTenYearOld = 2131230745;
			
			// aapt resource value: 0x7f08001a
			public const int radioHolidayActive = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int radioHolidayLeisurely = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int radioHolidayStandard = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int radioStyleCasual = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int radioStyleFormal = 2131230750;
			
			// aapt resource value: 0x7f08001f
			public const int radioStyleHumorous = 2131230751;
			
			// aapt resource value: 0x7f080020
			public const int seekbarNumberOfAdults = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int seekbarNumberOfChildren = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int seekbarNumberOfVerses = 2131230754;
			
			// aapt resource value: 0x7f080023
			public const int spinnerChordType = 2131230755;
			
			// aapt resource value: 0x7f080024
			public const int spinnerKeyNote = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int spinnerSongMood = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int spinnerSongType = 2131230758;
			
			// aapt resource value: 0x7f080027
			public const int statusMessageCardView = 2131230759;
			
			// aapt resource value: 0x7f080028
			public const int statusMessageprogressBar = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int statusMessageTextView = 2131230761;
			
			static Id ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id ()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f0b0000
			public const int activity_songwriter = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int activity_splash = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int activity_tripplanner = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int ActivityExplainer = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int ActivityLetterWriter = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int ActivityResult = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int spinner_view = 2131427334;
			
			static Layout ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout ()
			{
			}
		}
	}
}
#pragma warning restore 1591
