app = src/SP/weltenia
sp = $(app)/bin/Microsoft.SharePoint.dll

$(app)/bin/weltenia.dll: $(sp) $(app)/Layouts/weltenia/settings/*.cs
	mcs -t:library -r:System.Web -r:$< -out:$@ $(filter %.cs,$^)

$(sp): stubs/SharePoint.cs
	mkdir -p $(app)/bin
	mcs -t:library -r:System.Web -out:$@ $<

start: $(app)/bin/weltenia.dll
	mkdir -p $(app)/App_Data
	[ -f $(app)/App_Data/lists.txt ] || cp stubs/lists.txt $(app)/App_Data/
	nginx -c $(CURDIR)/stubs/nginx.conf
	fastcgi-mono-server4 /applications=/:$(app) /socket=tcp:127.0.0.1:9000
