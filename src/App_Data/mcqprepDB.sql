-- Schema of the site's database (PostgreSQL): the three tables of the model, each with a serial key.
CREATE TABLE fastquest (
    id serial PRIMARY KEY,
    Category text,
    Question text,
    OptionA text,
    OptionB text,
    OptionC text,
    OptionD text,
    CorrectOption text
);
CREATE TABLE pucitquest (
    id serial PRIMARY KEY,
    Category text,
    Question text,
    OptionA text,
    OptionB text,
    OptionC text,
    OptionD text,
    CorrectOption text
);
CREATE TABLE usercredential (
    id serial PRIMARY KEY,
    email text,
    fullname text,
    username text,
    password text,
    city text,
    country text,
    mobilephone text,
    securityquestion text,
    securityanswer text
);
