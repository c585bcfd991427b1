/*
 * Holds seven private bool options, optionA to optionG, and nothing else.
 */
using System;

namespace App.Flags
{
	internal class OptionFlags
	{ 
		private bool optionA;
		private bool optionB;
		private bool optionC;
		private bool optionD;
		private bool optionE;
		private bool optionF;
		private bool optionG;
	}
}
