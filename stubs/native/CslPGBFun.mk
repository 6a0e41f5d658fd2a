# PGBFileInfo.cs imports "CslPGBFun.Dll"
ALIASES += libCslPGBFun.Dll
