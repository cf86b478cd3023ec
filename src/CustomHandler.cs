//Handler that a GUI button calls when it is clicked.
public delegate void CustomHandler ();
