#!/bin/bash
# Starts the site with ./start.sh and checks each of its jobs as a visitor would.
cd "$(dirname "$0")"
./start.sh > start.log 2>&1 &
site=http://127.0.0.1:8080
for i in $(seq 120); do curl -sf -o /dev/null $site/Home/About && break; sleep 1; done
passed=0
failed=0

check() # $1: the job; the rest: the command that passes when the job works
{
    if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAILED: $1"; fi
}

has() # $1: the path; $2: what its answer holds; the rest: more curl options
{
    curl -s "${@:3}" "$site$1" | grep -q "$2"
}

pages()
{
    has / 'href="/Products"' && has /Home/About 'application description' && has /Home/Contact 'contact page' &&
    has /Products 'href="/Products/Gifting"' && has /Products/Branding '<h1>Branding' && has /Products/Printing '<h1>Printing'
}

gallery() # $1: the page; $2: its image folder; $3: its thumbnail folder
{
    local page=$(curl -s $site/Products/$1) file
    for file in $(ls src/QUABETRA/content/images/$2); do
        grep -q "href=\"/content/images/$2/$file\"><img src=\"/content/images/$3/$file\"" <<< "$page" || return 1
    done
    curl -sf -o /dev/null $site/content/images/$3/$file
}

contact()
{
    local visitor='Name=Ann&Surname=Lee&Phone=555 0100&Email=ann@example.org&Comment=Call me soon'
    has /Contact 'Name field is required' -d "${visitor/Ann/}&g-recaptcha-response=token" &&
    has /Contact 'verify that you are human' -d "$visitor" && ! grep -q 'MESSAGE FOLLOWS' start.log &&
    has /Contact '^Location: /Contact' -i -c cookies -d "$visitor&g-recaptcha-response=token" &&
    grep -q 'Cc: ann@example.org' start.log && grep -q '<p>Comment: Call me soon</p>' start.log &&
    has /Contact 'Thank you' -b cookies
}

check "the site's pages" pages
check "the Clothing gallery" gallery Clothing Clothing ClothingT
check "the Gifting gallery" gallery Gifting Branding BrandT
check "the contact-us form" contact
kill %1
wait
echo "$passed passed, $failed failed"
[ $failed = 0 ]
