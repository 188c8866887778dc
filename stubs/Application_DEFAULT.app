Stand-in for the application template of the outside tool chain, which cannot be had here.
