/*
 * Steps a colour linearly from start to goal: each Transform call advances one step until steps is
 * reached, then returns false, and Color gives the blend for the current step.
 */
using System.Drawing;

namespace MeldaRel.SharedPhidgets.Utilities
{
	internal class ColorTransform
	{
		private Color start;
		private Color goal;
		private int steps;
		private int currentStep = 0;

		public ColorTransform(Color start, Color goal, int steps)
		{
			this.start = start;
			this.goal = goal;
			this.steps = steps;
		}

		public bool Transform() 
		{
			if (currentStep < steps) 
			{
				currentStep++;
				return true;
			} 
			else 
			{
				return false;
			}
		}

		public Color Color 
		{
			get 
			{
				// Multiplying before dividing keeps precision in integer division: R from 0 to 200
				// in 4 steps gives 0 + 1 * 200 / 4 = 50 at step 1. steps must be above zero.
				int r = start.R + currentStep * (goal.R - start.R) / steps;
				int g = start.G + currentStep * (goal.G - start.G) / steps;
				int b = start.B + currentStep * (goal.B - start.B) / steps;	
				return Color.FromArgb(r,g,b);
			}
		}

		
	}
}
