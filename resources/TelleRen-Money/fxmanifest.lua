fx_version 'cerulean'
game 'gta5'

description 'TelleRen-Money: bank, cash and dirty accounts, ATMs, payments, money requests and paychecks'

client_script 'TelleRen-Money.Client.net.dll'
server_script 'TelleRen-Money.Server.net.dll'

ui_page 'html/index.html'

files {
    'html/index.html',
    'settings.ini'
}
