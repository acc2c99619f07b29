<%@ Page Language="C#" Inherits="ASP.preferences_default_aspx" ClassName="preferences_default_page" %>
