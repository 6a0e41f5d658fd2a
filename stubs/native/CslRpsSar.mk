ALIASES += libCslRpsSar.Dll
