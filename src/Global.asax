<%@ Application Language="C#" Inherits="AlreRex.Global" %>
