ALIASES += libCslRpsTil.Dll
