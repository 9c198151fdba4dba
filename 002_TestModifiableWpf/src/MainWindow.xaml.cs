using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace TestModifiableWpf
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		public MainWindow()
		{
			// Loads the empty window defined in MainWindow.xaml; it must run before any generated
			// element is used.
			InitializeComponent();
		}

		/// <summary>
		/// This is a test data class
		/// </summary>
		public class Data
		{
			private UInt64 Something;
			/// <summary>
			/// Neither field is ever assigned here, so AList stays null until some code sets it.
			/// </summary>
			List<int> AList;
		}
	}
}
