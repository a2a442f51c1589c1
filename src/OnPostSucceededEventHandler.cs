/*
 * Declares a delegate type that takes a sender object and EventArgs.
 */
using System;

public delegate void OnPostSucceededEventHandler(object sender, EventArgs e);
