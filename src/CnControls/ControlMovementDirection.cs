/*
 * Bit flags for the axes a control may move along; Both is 3, the two bits combined.
 */
using System;

namespace CnControls {
	[Flags]
	public enum ControlMovementDirection {
		Horizontal = 1,
		Vertical = 2,
		Both = Horizontal | Vertical
	}
}
