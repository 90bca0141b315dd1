/*
 * Builds a window with a row of up to three action buttons and a footer area that holds radio
 * buttons, check boxes or another hosted control. PanelFactory collects the bindings, the selected
 * index, the callbacks and a title. BuildForm then creates a MainForm, hands it the list, layout
 * and choice controls, and places the layout in the form's footer panel. The MainForm constructor
 * builds the header, content and footer tables. The Bind methods create buttons lazily and wire
 * each click to a stored action followed by RefreshView. Hide fills empty button slots, adds the
 * button row under the footer and sizes the window before the base Hide runs.
 */
using HostContext = y.Context;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using y;

namespace App.Controls 
{
	public partial class MainForm : ViewBase
	{
		/// <summary>
		/// Three slots are created in the constructor, and slots 0, 1 and 2 are served by
		/// OnFirstClick, OnSecondClick and OnThirdClick. A slot stays null until a Bind method or
		/// Hide fills it.
		/// </summary>
		public ActionButton[] panels;
		public ExtendedTableLayout headerPanel;
		public ExtendedTableLayout contentPanel;
		public ExtendedTableLayout footerPanel;
		public ExtendedTableLayout gridPanel;
		/// <summary>
		/// PanelFactory.BuildForm assigns the list created in CreateCheckBoxes. If only radio
		/// buttons were built, this stays null.
		/// </summary>
		public CustomListView host;
		/// <summary>
		/// These are read by the click handlers. A null action means a click only refreshes the
		/// view.
		/// </summary>
		private ControlHelpers3.EventSource firstAction;
		private ControlHelpers3.EventSource secondAction;
		private ControlHelpers3.EventSource thirdAction;
		/// <summary>
		/// BuildForm stores the radio buttons and toggle boxes here, and SetEnabledFlag stores the
		/// loaded flag.
		/// </summary>
		private BrowserHost.Snapshot snapshot = new BrowserHost.Snapshot();

		public void SetEnabledFlag( bool enabled ) 
		{
			snapshot.IsLoaded = enabled;
		}

		/// <summary>
		/// Refreshes nothing; it only returns the list handed over by BuildForm.
		/// </summary>
		public CustomListView RefreshAll() 
		{
			return host;
		}

		public void OnDataBound( Caption caption ) 
		{
		}

		/// <summary>
		/// Horizontal anchors are set first. The second call ORs the anchor read back from the
		/// control with Top and Bottom, so both sets survive. Reversing the order would drop the
		/// horizontal anchors.
		/// </summary>
		public void ArrangeAnchors( Control control ) 
		{
			ScrollTextBox.ControlExtensions.SetAnchor<Control>( control, AnchorStyles.Left | AnchorStyles.Right, '\u031D', 792 );
			ScrollTextBox.ControlExtensions.SetAnchor<Control>( control, LayoutItem.GetAnchor<Control>( control, 814, 837 ) | AnchorStyles.Top | AnchorStyles.Bottom, '\u028A', 655 );
			// Every arranged control goes into the footer's single cell at column 0, row 0.
			footerPanel.AddControl( control, 0, 0 );
		}

		/// <summary>
		/// The column, row and span arguments are ignored. A TextBoxHost that wraps an
		/// ExtendedTextBox has its inner box disabled, filled and given a 600 by 400 minimum size
		/// before the wrapper itself is arranged.
		/// </summary>
		public void SetupPanel( Control control, int column, int row, int columnSpan, int rowSpan ) 
		{
			if ( control is TextBoxHost ) 
			{
				TextBoxHost wrapper = (TextBoxHost) control;
				if ( wrapper.Target is ExtendedTextBox ) 
				{
					ExtendedTextBox textBox = (ExtendedTextBox) wrapper.Target;
					textBox.SetEnabledState( false );
					ScrollTextBox.ControlExtensions.SetAnchor<Control>( textBox, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, '\u0230', 565 );
					ControlHelpers3.FormClosedWrapper.SetDock<Control>( textBox, DockStyle.Fill, 507, 462 );
					SelectorComboBox.SetMinimumSize<Control>( textBox, new Size( 600, 400 ), '\u03C6', 993 );
					// Puts the caret at the start with no text selected.
					textBox.Select( 0, 0 );
				}
			}
			ArrangeAnchors( control );
		}

		/// <summary>
		/// Requires the constructor to have created contentPanel. Each call builds a new gridPanel
		/// and adds another 33 percent row to contentPanel.
		/// </summary>
		public override void Hide() 
		{
			for ( int index = 0; index < panels.Length; index++ )
			{
				if ( panels[ index ] == null )
				{
					// Hidden placeholders keep the row three cells wide, and they keep the loop
					// below from adding null controls.
					panels[ index ] = new ActionButton( Owner );
					ControlHelpers4.SetVisible<Control>( panels[ index ], false, '{', 109 );
				}
			}
			gridPanel = new ExtendedTableLayout( 1, 3, true );
			ScrollTextBox.ControlExtensions.SetAnchor<Control>( gridPanel, AnchorStyles.Bottom | AnchorStyles.Right, '\u0006', 3 );
			gridPanel.SetAutoSize( CustomProgressBar.ResolveToken( true, 890, '\u036A' ) );
			// Button i goes to column i of row 0, so buttons keep their slot order from left to
			// right.
			for ( int column = 0; column < panels.Length; column++ )
			{
				gridPanel.AddControl( panels[ column ], column, 0 );
			}
			// Row 1 puts the button row under the footer panel, which occupies row 0.
			contentPanel.AddControl( gridPanel, 0, 1 );
			contentPanel.AddPercentRow( 33 );
			ProgressForm.SetFormSize<Form>( Window, new Size( 600, 400 ), 734, 717 );
			// The control box and icon come back only when the Theme flag converts to true. The
			// constructor turned the control box off.
			if ( ThemedRadioButton.ConvertFlag( Theme, 66, 54 ) )
			{
				Window.ControlBox = true;
				Window.Icon = System.Drawing.Icon.ExtractAssociatedIcon( ISessionInfo.BaseDirectory + AppFlags.IconName );
			}
			base.Hide();
		}

		/// <summary>
		/// The base gets a null context, and BuildForm sets Owner afterwards. Depth stays -1 until
		/// BuildForm copies the selected radio index into it.
		/// </summary>
		public MainForm() : base( (HostContext) null )
		{
			Depth = -1;
			Window = new MainForm3();
			panels = new ActionButton[ 3 ];
			SelectorComboBox.AttachKeyDown<KeyEventHandler, Control>( Window, new KeyEventHandler( OnKeyDown ), '\u00A0', 138 );
			NodeContextMenu.SharedState.SetTopMost<Form>( Window, true, 798, 862 );
			CustomListView.SubItemTag.ResourceLookup.SetControlBox<Form>( Window, false, '\u026F', 589 );
			headerPanel = new ExtendedTableLayout( 1, 1, false );
			TextBoxHost wrapper = new TextBoxHost( Owner );
			wrapper.ApplyStyle( headerPanel );
			contentPanel = new ExtendedTableLayout( 2, 1, false );
			ScrollTextBox.ControlExtensions.SetAnchor<Control>( contentPanel, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, '\u0003', 6 );
			ControlHelpers3.FormClosedWrapper.SetDock<Control>( contentPanel, DockStyle.Fill, 944, 901 );
			ThemedRadioButton.ConfigureControl<Control>( contentPanel, true, '\u0084', '\u0098' );
			contentPanel.SetAutoSize( CustomProgressBar.ResolveToken( true, 222, '\u00CE' ) );
			footerPanel = new ExtendedTableLayout( 1, 1, false );
			ScrollTextBox.ControlExtensions.SetAnchor<Control>( footerPanel, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, '\u01CE', 459 );
			footerPanel.Dock = DockStyle.Fill;
			footerPanel.AutoSize = true;
			footerPanel.SetAutoSize( (BoolResult) true );
			// The footer takes cell (0,0) of the content table, leaving row 1 for the button grid
			// that Hide adds.
			contentPanel.AddControl( footerPanel, 0, 0 );
			Window.Controls.Add( contentPanel );
		}

		private void OnKeyDown( object sender, KeyEventArgs e )
		{
			Keys key = InputHelpers.KeyReader.GetKeyCode<KeyEventArgs>( e, 761, 712 );
			// Only Escape is handled, and it closes the window only when the Theme flag converts
			// to true.
			if ( key == Keys.Escape )
			{
				if ( ThemedRadioButton.ConvertFlag( Theme, 142, 250 ) )
				{
					Window.Close();
				}
			}
		}

		public void OnIdle( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// The action is stored even when null, so a null action clears it. Handlers are attached
		/// only for a non-null action. Unlike BindPanel, nothing is detached first.
		/// </summary>
		public void BindSource( Caption caption, ControlHelpers3.EventSource action )
		{
			firstAction = action;
			if ( panels[ 0 ] == null )
			{
				panels[ 0 ] = new ActionButton( Owner );
			}
			panels[ 0 ].SetCaption( ListViewHost.ExtractString<Caption>( caption, 412, '\u0196' ) );
			if ( action != null )
			{
				StoreException.AttachClick<EventHandler, Control>( panels[ 0 ], new EventHandler( OnFirstClick ), 760, 696 );
				panels[ 0 ].Click += new EventHandler( OnAuxiliaryClick );
			}
		}

		/// <summary>
		/// The index must be 0, 1 or 2, because the array has three slots. The action is stored
		/// only when it is non-null, so a null action keeps the previous one.
		/// </summary>
		public void BindPanel( int index, Caption caption, ControlHelpers3.EventSource action )
		{
			if ( panels[ index ] == null )
			{
				panels[ index ] = new ActionButton( Owner );
			}
			panels[ index ].SetCaption( ListViewHost.ExtractString<Caption>( caption, 815, '\u0325' ) );
			if ( action != null )
			{
				if ( index == 0 )
				{
					firstAction = action;
					CustomProgressBar.DetachClick<EventHandler, Control>( panels[ index ], new EventHandler( OnFirstClick ), 446, 398 );
					StoreException.AttachClick<EventHandler, Control>( panels[ index ], new EventHandler( OnFirstClick ), 553, 617 );
				}
				else
				{
					if ( index == 1 )
					{
						secondAction = action;
						CustomProgressBar.DetachClick<EventHandler, Control>( panels[ index ], new EventHandler( OnSecondClick ), 65, 113 );
						StoreException.AttachClick<EventHandler, Control>( panels[ index ], new EventHandler( OnSecondClick ), 226, 162 );
					}
					else
					{
						if ( index == 2 )
						{
							thirdAction = action;
							// Removing before adding keeps one subscription. For example, two
							// calls with index 2 give a no-op removal and one add, then one
							// removal and one add, leaving a single handler.
							panels[ index ].Click -= new EventHandler( OnThirdClick );
							panels[ index ].Click += new EventHandler( OnThirdClick );
						}
					}
				}
			}
		}

		/// <summary>
		/// Works like BindPanel with index 1, but it always stores the action. It also
		/// re-subscribes OnAuxiliaryClick, which does nothing.
		/// </summary>
		public void BindAuxiliary( Caption caption, ControlHelpers3.EventSource action )
		{
			secondAction = action;
			if ( panels[ 1 ] == null )
			{
				panels[ 1 ] = new ActionButton( Owner );
			}
			panels[ 1 ].SetCaption( ListViewHost.ExtractString<Caption>( caption, 676, '\u02AE' ) );
			if ( action != null )
			{
				CustomProgressBar.DetachClick<EventHandler, Control>( panels[ 1 ], new EventHandler( OnSecondClick ), 168, 152 );
				StoreException.AttachClick<EventHandler, Control>( panels[ 1 ], new EventHandler( OnSecondClick ), 293, 357 );
				CustomProgressBar.DetachClick<EventHandler, Control>( panels[ 1 ], new EventHandler( OnAuxiliaryClick ), 969, 1017 );
				panels[ 1 ].Click += new EventHandler( OnAuxiliaryClick );
			}
		}

		private void OnAuxiliaryClick( object sender, EventArgs e ) 
		{
		}

		/// <summary>
		/// The action receives the clicked button as sender. RefreshView runs even when no action
		/// is bound.
		/// </summary>
		private void OnFirstClick( object sender, EventArgs e )
		{
			if ( firstAction != null )
			{
				firstAction.Callback.Invoke( sender );
			}
			RefreshView();
		}

		private void OnSecondClick( object sender, EventArgs e )
		{
			ControlHelpers3.EventSource action = secondAction;
			if ( action != null )
			{
				secondAction.Callback.Invoke( sender );
			}
			RefreshView();
		}

		private void OnThirdClick( object sender, EventArgs e )
		{
			if ( thirdAction != null )
			{
				thirdAction.Callback.Invoke( sender );
			}
			RefreshView();
		}

		private void OnRefreshClick( object sender, EventArgs e )
		{
			RefreshView();
		}

		/// <summary>
		/// Passing false changes nothing. Passing true enables button 0 unless the footer's first
		/// control is a ScrollTextBox; in that case the button stays disabled until the box
		/// scrolls.
		/// </summary>
		public void SetEnabledState( bool enabled ) 
		{
			if ( !enabled ) 
			{
				return;
			}
			if ( ControlHelper2.GetControls<TableLayoutPanel>( footerPanel, '\u01CA', 487 )[ 0 ] is ScrollTextBox )
			{
				ScrollTextBox scrollBox = (ScrollTextBox) ControlHelper2.GetControls<TableLayoutPanel>( footerPanel, '?', 18 )[ 0 ];
				if ( panels[ 0 ] != null )
				{
					StyleHelpers.SetEnabled<Control>( panels[ 0 ], false, '\u0109', '\u010D' );
				}
				// Each true call adds another Scrolled subscription.
				scrollBox.Scrolled += new EventHandler( OnFooterScrolled );
			}
			else
			{
				if ( panels[ 0 ] != null )
				{
					panels[ 0 ].Enabled = true;
				}
			}
		}

		private void OnFooterScrolled( object sender, EventArgs e ) 
		{
			if ( panels[ 0 ] != null )
			{
				StyleHelpers.SetEnabled<Control>( panels[ 0 ], true, '\u0019', '\u001D' );
			}
		}

		/// <summary>
		/// Call CreateCheckBoxes or CreateRadioButtons, optionally SetTitle, then BuildForm. Both
		/// Create methods replace the shared layout, so the one called last provides the layout the
		/// form shows.
		/// </summary>
		public class PanelFactory
		{
			private ExtendedTableLayout layout;
			private BoolResult[] checkStates;
			private CustomListView list;
			private HostContext context;
			private ControlHelpers3.EventSource radioAction;
			private ControlHelpers3.CallbackWrapper checkCallback;
			private ControlHelpers3.EventSource.ItemGroup state;

			public void CreateCheckBoxes( y.Binding[] bindings, BoolResult[] states, ControlHelpers3.CallbackWrapper callback )
			{
				list = new CustomListView( context );
				// One box is made per binding, and box i goes to column 0, row i of the new
				// layout.
				state.ToggleBoxes = new ToggleBox[ bindings.Length ];
				ControlHostBase.TagControl<Control, object>( list, state.ToggleBoxes, 518, 544 );
				layout = new ExtendedTableLayout( bindings.Length, 1, false );
				// The caller's array is kept, not copied. OnCheckBoxClick writes into it, so the
				// caller sees the updated states.
				checkStates = states;
				checkCallback = callback;
				for ( int index = 0; index < state.ToggleBoxes.Length; index++ )
				{
					ToggleBox box = new ToggleBox( state.ToggleBoxes[ 0 ], bindings[ index ] );
					if ( ThemedRadioButton.ConvertFlag( states[ index ], 189, 201 ) )
					{
						WidgetHelpers.SetChecked<CheckBox>( box, true, '\u03DC', 995 );
					}
					else
					{
						WidgetHelpers.SetChecked<CheckBox>( box, false, '\u0296', 681 );
					}
					StoreException.AttachClick<EventHandler, Control>( box, new EventHandler( OnCheckBoxClick ), 444, 508 );
					box.ApplyIndex( index );
					state.ToggleBoxes[ index ] = box;
					layout.AddControl( box, 0, index );
				}
			}

			/// <summary>
			/// If selected falls outside 0 to Length - 1, no button is checked. The value is also
			/// kept for BuildForm to copy into Depth.
			/// </summary>
			public void CreateRadioButtons( y.Binding[] bindings, int selected, ControlHelpers3.EventSource action )
			{
				state.RadioButtons = new ThemedRadioButton[ bindings.Length ];
				layout = new ExtendedTableLayout( state.RadioButtons.Length, 1, true );
				ScrollTextBox.ControlExtensions.SetAnchor<Control>( layout, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, '\u00A2', 167 );
				ControlHelpers3.FormClosedWrapper.SetDock<Control>( layout, DockStyle.Fill, 865, 852 );
				ThemedRadioButton.ConfigureControl<Control>( layout, true, '\u01E6', '\u01FA' );
				layout.SetAutoSize( CustomProgressBar.ResolveToken( true, 599, '\u0247' ) );
				selectedIndex = selected;
				radioAction = action;
				for ( int index = 0; index < state.RadioButtons.Length; index++ )
				{
					ThemedRadioButton button = new ThemedRadioButton( state.RadioButtons[ 0 ], bindings[ index ] );
					ControlBinder.WriteText<string, Control>( button, ImageHolder.ResolveText<y.Binding>( bindings[ index ], '\u00EC', '\u00AD' ), 954, 1020 );
					if ( selected == index )
					{
						ExtendedListView.SetChecked<RadioButton>( button, true, 7, 64 );
					}
					// Every button shares OnRadioClick, so radioAction must be set before any
					// click.
					ControlHelpers3.EventSource.AttachHandler<EventHandler, RadioButton>( button, new EventHandler( OnRadioClick ), 276, 378 );
					button.ApplyState( index );
					state.RadioButtons[ index ] = button;
				}
				// Buttons are added in array order once the loop has filled every slot.
				layout.Controls.AddRange( state.RadioButtons );
			}

			private void OnRadioClick( object sender, EventArgs e )
			{
				radioAction.Callback.Invoke( sender );
			}

			/// <summary>
			/// Any box click recomputes every state from the boxes before the callback runs. For
			/// example, with three boxes, clicking the second rewrites all three entries, not only
			/// entry 1.
			/// </summary>
			private void OnCheckBoxClick( object sender, EventArgs e )
			{
				for ( int index = 0; index < state.ToggleBoxes.Length; index++ )
				{
					checkStates[ index ] = CustomProgressBar.ResolveToken( state.ToggleBoxes[ index ].IsChecked(), 951, '\u03A7' );
				}
				checkCallback.Callback.Invoke( sender );
			}

			public void OnRowsChanged( Caption caption )
			{
			}

			public void SetTitle( string title )
			{
				state.Name = title;
			}

			/// <summary>
			/// Stays -1 unless CreateRadioButtons runs.
			/// </summary>
			private int selectedIndex = -1;

			public PanelFactory( HostContext context )
			{
				this.context = context;
			}

			/// <summary>
			/// The title goes on the window. Each non-null control array gets tab indexes in array
			/// order, and each control is pointed back at the form. A TextBoxHost styled with the
			/// shared layout then goes into the footer's cell (0,0).
			/// </summary>
			public MainForm BuildForm()
			{
				MainForm form = new MainForm();
				form.host = list;
				form.Owner = context;
				ControlBinder.WriteText<string, Control>( form.Window, state.Name, 763, 701 );
				form.snapshot.Items = state.RadioButtons;
				if ( state.RadioButtons != null )
				{
					ControlBinder.WriteText<string, Control>( layout, state.Name, 371, 309 );
					for ( int index = 0; index < state.RadioButtons.Length; index++ )
					{
						ThemedRadioButton button = state.RadioButtons[ index ];
						ScrollTextBox.ControlExtensions.SetTabIndex<Control>( button, index, 1006, '\u03F2' );
						LayoutItem.SetName<Control, string>( button, SelectorComboBox.LoadResourceString( null, 316318303, 1 ), 682, 650 );
						button.Payload = form;
					}
					// Radio buttons are added to the layout's controls again after the deferred
					// show.
					ThemedRadioButton.ShowDeferred<Control>( layout, '\u0017', '\u001E' );
					ControlHelper2.GetControls<TableLayoutPanel>( layout, '\u01FF', 466 ).AddRange( state.RadioButtons );
					TextBoxHost radioHost = new TextBoxHost( context );
					radioHost.ApplyStyle( layout );
					ScrollTextBox.ControlExtensions.SetAnchor<Control>( layout, AnchorStyles.Top, '\u00EB', 238 );
					form.footerPanel.AddControl( radioHost, 0, 0 );
				}
				form.Depth = selectedIndex;
				form.Presenter = layout;
				form.snapshot.Children = state.ToggleBoxes;
				if ( state.ToggleBoxes != null )
				{
					for ( int index = 0; index < state.ToggleBoxes.Length; index++ )
					{
						ToggleBox box = state.ToggleBoxes[ index ];
						ScrollTextBox.ControlExtensions.SetTabIndex<Control>( box, index, 480, '\u01FC' );
						LayoutItem.SetName<Control, string>( box, SelectorComboBox.LoadResourceString( null, 316318301, 3 ), 932, 900 );
						box.Value = form;
						ScrollTextBox.ControlExtensions.SetAnchor<Control>( box, AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, '\u014E', 331 );
					}
					TextBoxHost checkHost = new TextBoxHost( context );
					checkHost.ApplyStyle( layout );
					// The layout is re-anchored and filled for check boxes, overriding what
					// CreateRadioButtons set.
					layout.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					layout.Dock = DockStyle.Fill;
					form.footerPanel.AddControl( checkHost, 0, 0 );
				}
				return form;
			}
		}
	}
}
