ALIASES += CslRpsTil.Dll
