// The texts of the user interface come from the one localization class of the shared library.
global using Localization = com.selraren.L;
