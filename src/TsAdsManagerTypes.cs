// The inspector choices of TsAdsManager, which compares their names.

public enum AMPosition { Top, Bottom }

public enum AccountName { JalvaNex, DorralorStudio, BrameFen, TalriZa, BrataLio, SelvaLin, RenbeBex }

public enum GameType { Game2D, Game3D }
