// Proje geneli using satırları: Language.X.lngY kısaltması ve eOperationResultType
global using Language = MobileLanguages.Language;
global using eOperationResultType = PriroVik.EntityMain.Common.eOperationResultType;
