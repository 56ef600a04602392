// Declarations of the Styleable arrays that Resource.designer.cs fills in its static constructor (the first-commit designer file assigns them without declaring them).
#pragma warning disable 1591

namespace PriroVik.Droid {
	
	
	public partial class Resource {

public partial class Styleable {
		
		/// <summary>
		/// Each array lists the attribute resource IDs of one declare-styleable group. Android code
		/// passes the array to ObtainStyledAttributes and reads the values from the returned
		/// TypedArray by position.
		/// </summary>
		public static int[] ActionBar;
		
		/// <summary>
		/// These fields have no initializer, so each stays null until it is assigned. Indexing one
		/// before that throws NullReferenceException.
		/// </summary>
		public static int[] ActionBarLayout;
		
		public static int[] ActionMenuItemView;
		
		public static int[] ActionMenuView;
		
		public static int[] ActionMode;
		
		public static int[] ActivityChooserView;
		
		public static int[] AlertDialog;
		
		public static int[] AnimatedStateListDrawableCompat;
		
		public static int[] AnimatedStateListDrawableItem;
		
		public static int[] AnimatedStateListDrawableTransition;
		
		public static int[] AppBarLayout;
		
		public static int[] AppBarLayoutStates;
		
		/// <summary>
		/// By Android convention, groups ending in _Layout hold layout-parameter attributes that a
		/// parent reads from its children's XML, such as scroll flags on children of AppBarLayout.
		/// </summary>
		public static int[] AppBarLayout_Layout;
		
		public static int[] AppCompatImageView;
		
		public static int[] AppCompatSeekBar;
		
		public static int[] AppCompatTextHelper;
		
		public static int[] AppCompatTextView;
		
		/// <summary>
		/// Static and writable, so one assignment is seen everywhere in the process. Replacing an
		/// array at runtime would change what every later ObtainStyledAttributes call reads.
		/// </summary>
		public static int[] AppCompatTheme;
		
		public static int[] BottomAppBar;
		
		public static int[] BottomNavigationView;
		
		public static int[] BottomSheetBehavior_Layout;
		
		public static int[] ButtonBarLayout;
		
		public static int[] CardView;
		
		public static int[] Chip;
		
		public static int[] ChipGroup;
		
		public static int[] CollapsingToolbarLayout;
		
		public static int[] CollapsingToolbarLayout_Layout;
		
		public static int[] ColorStateListItem;
		
		public static int[] CompoundButton;
		
		public static int[] CoordinatorLayout;
		
		public static int[] CoordinatorLayout_Layout;
		
		public static int[] DesignTheme;
		
		public static int[] DrawableStates;
		
		public static int[] DrawerArrowToggle;
		
		public static int[] FloatingActionButton;
		
		public static int[] FloatingActionButton_Behavior_Layout;
		
		public static int[] FlowLayout;
		
		public static int[] FontFamily;
		
		public static int[] FontFamilyFont;
		
		public static int[] ForegroundLinearLayout;
		
		public static int[] GradientColor;
		
		public static int[] GradientColorItem;
		
		/// <summary>
		/// LinearLayoutCompat and LinearLayoutCompat_Layout are separate groups: the first holds
		/// the view's own attributes, the second holds the attributes its children declare.
		/// </summary>
		public static int[] LinearLayoutCompat;
		
		public static int[] LinearLayoutCompat_Layout;
		
		public static int[] ListPopupWindow;
		
		public static int[] LoadingImageView;
		
		public static int[] LottieAnimationView;
		
		public static int[] MapAttrs;
		
		public static int[] MaterialButton;
		
		public static int[] MaterialCardView;
		
		public static int[] MaterialComponentsTheme;
		
		public static int[] MenuGroup;
		
		public static int[] MenuItem;
		
		public static int[] MenuView;
		
		public static int[] NavigationView;
		
		public static int[] PopupWindow;
		
		public static int[] PopupWindowBackgroundState;
		
		public static int[] ProgressWheel;
		
		public static int[] RecycleListView;
		
		/// <summary>
		/// The field name must match the name used where the array is assigned. A group assigned
		/// but not declared here stops the build.
		/// </summary>
		public static int[] RecyclerView;
		
		public static int[] ScrimInsetsFrameLayout;
		
		public static int[] ScrollingViewBehavior_Layout;
		
		public static int[] SearchView;
		
		public static int[] SfBusyIndicator;
		
		public static int[] SfCheckBox;
		
		public static int[] SfRangeSlider;
		
		public static int[] SfSegmentedControl;
		
		public static int[] SignInButton;
		
		public static int[] Snackbar;
		
		public static int[] SnackbarLayout;
		
		public static int[] Spinner;
		
		public static int[] StateListDrawable;
		
		public static int[] StateListDrawableItem;
		
		public static int[] SwitchCompat;
		
		public static int[] TabItem;
		
		public static int[] TabLayout;
		
		public static int[] TextAppearance;
		
		public static int[] TextInputLayout;
		
		public static int[] ThemeEnforcement;
		
		public static int[] Toolbar;
		
		/// <summary>
		/// The fields are in alphabetical order, and the order has no effect at runtime.
		/// </summary>
		public static int[] View;
		
		public static int[] ViewBackgroundHelper;
		
		/// <summary>
		/// A new styleable group needs a declaration added here beside its assignment.
		/// </summary>
		public static int[] ViewStubCompat;
}
}
}
#pragma warning restore 1591
