<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.Product" %>
