"""The site's jobs over HTTP, against the site that start.sh starts with the stand-in and tests/rows.sql."""
import re
import subprocess
import urllib.parse
import urllib.request
from pathlib import Path

import pytest

HERE = Path(__file__).parent
SITE = "http://127.0.0.1:8080/"


@pytest.fixture(scope="session", autouse=True)
def site():
    subprocess.run([HERE.parent / "start.sh", HERE / "rows.sql"], check=True)
    yield
    subprocess.run([HERE.parent / "start.sh", "stop"], check=True)


def get(path):
    with urllib.request.urlopen(SITE + path) as response:
        return response.read().decode()


def post(path, fields):
    with urllib.request.urlopen(SITE + path, urllib.parse.urlencode(fields).encode()) as response:
        return response.read().decode()


def postback(fields):
    hidden = re.findall(r'name="(__\w+)" id="\w+" value="([^"]*)"', get("Search.aspx"))
    return post("Search.aspx", {**dict(hidden), **fields})


def tiles(page):
    return sorted(re.findall(r"<img src='foto/([^']+)'", page))


def database_connections():
    """Established connections to the stand-in's port 1433 (0x0599): one page at a time needs one."""
    rows = [row.split() for row in Path("/proc/net/tcp").read_text().splitlines()[1:]]
    return sum(row[2].endswith(":0599") and row[3] == "01" for row in rows)


def test_main_page_links_the_pages_and_genres_and_posts_its_forms():
    page = get("")
    for link in ["/Albums.aspx", "/Search.aspx", "/PhotoList.aspx?genre=wildlife", "/Home/Hello", "/Home/DoMaths"]:
        assert f'"{link}"' in page


def test_hello():
    assert post("Home/Hello", {"s": "Bob"}) == "Hello, Bob"


def test_do_maths_squares_the_sum_and_answers_nothing_to_an_empty_s():
    assert post("Home/DoMaths", {"s": '{"A":2,"B":3}'}) == "25.0"
    assert post("Home/DoMaths", {"s": ""}) == ""


def test_albums_show_a_tile_per_cover_linking_its_album():
    page = get("Albums.aspx")
    assert tiles(page) == ["rock-cover.jpg", "sea-cover.jpg"]
    albums = re.findall(r"href='(PhotoList\.aspx\?album=[^']*)'", page)
    assert [tiles(get(album)) for album in albums] == [["gull.jpg", "wave.jpg"], ["stage.jpg"]]
    assert database_connections() == 1


def test_photo_list_by_album_leaves_out_the_cover_and_wins_over_genre():
    assert tiles(get("PhotoList.aspx?album=Sea&genre=story")) == ["gull.jpg", "wave.jpg"]


def test_photo_list_by_genre_and_for_all_genres():
    assert tiles(get("PhotoList.aspx?genre=landscape")) == ["wave.jpg"]
    for every in ["PhotoList.aspx", "PhotoList.aspx?genre=", "PhotoList.aspx?genre=all"]:
        assert tiles(get(every)) == ["gull.jpg", "stage.jpg", "wave.jpg"]
    assert database_connections() == 1


def test_search_shows_the_photos_whose_tags_hold_the_text_and_hides_the_hint():
    assert 'id="Label1"' in get("Search.aspx")
    page = postback({"TextBox1": "sea", "Button1": "Search"})
    assert tiles(page) == ["gull.jpg", "sea-cover.jpg", "wave.jpg"]
    assert 'id="Label1"' not in page


def test_tag_shortcut_puts_its_caption_in_the_box_and_searches_it():
    page = postback({"__EVENTTARGET": "LinkButton5", "TextBox1": ""})
    assert 'value="birds" name="TextBox1"' in page
    assert tiles(page) == ["gull.jpg"]
